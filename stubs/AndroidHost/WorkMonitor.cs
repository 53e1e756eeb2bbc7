// The console host: watches the app's work that runs off the main thread, so the host can tell
// when the app is idle. Real work: counts HTTP requests in flight (the runtime's
// http.client.active_requests meter, whoever made the HttpClient) and Task.Delay waits started on
// the main thread (the runtime's task events), and threads running work that the main thread started
// (tasks, timers and continuations inherit its execution context).
using System;
using System.Collections.Concurrent;
using System.Diagnostics.Metrics;
using System.Diagnostics.Tracing;
using System.Linq;
using System.Threading;

namespace AndroidHost
{
    public sealed class WorkMonitor : EventListener
    {
        private const string TaskEventSource = "System.Threading.Tasks.TplEventSource";
        private const EventKeywords AsyncCausalityOperation = (EventKeywords)0x8;

        // Assigned before the base constructor runs, because it may already call back.
        private readonly ConcurrentDictionary<int, DateTime> delays = new ConcurrentDictionary<int, DateTime>();
        private readonly MeterListener meters = new MeterListener();
        private readonly AsyncLocal<object> appContext;
        private long activeRequests;
        private int workOffMain;

        public WorkMonitor()
        {
            appContext = new AsyncLocal<object>(OnAppContextChanged);
            meters.InstrumentPublished = (instrument, listener) =>
            {
                if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                {
                    listener.EnableMeasurementEvents(instrument);
                }
            };
            meters.SetMeasurementEventCallback<long>((instrument, value, tags, state) => Interlocked.Add(ref activeRequests, value));
            meters.Start();
        }

        /// <summary>The thread whose Task.Delay waits count (the app's main thread).</summary>
        public Func<bool> IsMainThread { get; set; }

        public long ActiveRequests => Interlocked.Read(ref activeRequests);

        /// <summary>Threads other than the main one now running work that the main thread started.</summary>
        public int WorkOffMain => Volatile.Read(ref workOffMain);

        /// <summary>Marks the calling thread (the main thread) as the app's, so the work it starts counts.</summary>
        public void MarkAppThread()
        {
            appContext.Value = this;
        }

        /// <summary>Task.Delay waits started on the main thread within <paramref name="window"/> that have not ended.</summary>
        public int PendingDelays(TimeSpan window)
        {
            DateTime since = DateTime.UtcNow - window;
            return delays.Values.Count(started => started >= since);
        }

        public override void Dispose()
        {
            meters.Dispose();
            base.Dispose();
        }

        private void OnAppContextChanged(AsyncLocalValueChangedArgs<object> args)
        {
            if (args.ThreadContextChanged && IsMainThread?.Invoke() != true)
            {
                Interlocked.Add(ref workOffMain, args.CurrentValue != null ? 1 : -1);
            }
        }

        protected override void OnEventSourceCreated(EventSource eventSource)
        {
            if (eventSource.Name == TaskEventSource)
            {
                EnableEvents(eventSource, EventLevel.Informational, AsyncCausalityOperation);
            }
        }

        protected override void OnEventWritten(EventWrittenEventArgs eventData)
        {
            if (delays == null || eventData.Payload == null || eventData.Payload.Count < 2)
            {
                return;
            }
            if (eventData.EventName == "TraceOperationBegin")
            {
                if (eventData.Payload[1] as string == "Task.Delay" && IsMainThread?.Invoke() == true)
                {
                    delays[(int)eventData.Payload[0]] = DateTime.UtcNow;
                }
            }
            else if (eventData.EventName == "TraceOperationEnd")
            {
                delays.TryRemove((int)eventData.Payload[0], out _);
            }
        }
    }
}
