// The console host: the app's main thread (Android's main looper). Real work: one thread runs the
// posted work in order and is its own SynchronizationContext, so awaits in the app come back to it;
// the host asks it whether the app has been quiet for a while.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace AndroidHost
{
    public sealed class MainLoop : SynchronizationContext, IDisposable
    {
        private readonly Queue<(SendOrPostCallback Callback, object State)> queue = new Queue<(SendOrPostCallback, object)>();
        private readonly object gate = new object();
        private readonly Thread thread;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private bool running;
        private bool stopping;
        private TimeSpan lastActivity;

        public MainLoop()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>Raised on the main thread for an exception that escaped a work item (as an app crash would).</summary>
        public event Action<Exception> UnhandledException;

        /// <summary>Runs on the main thread after each work item (the renderer's turn).</summary>
        public Action AfterEachItem { get; set; }

        public bool IsMainThread => Thread.CurrentThread == thread;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (gate)
            {
                if (stopping)
                {
                    return;
                }
                queue.Enqueue((d, state));
                lastActivity = clock.Elapsed;
                Monitor.PulseAll(gate);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            Invoke(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>Runs the function on the main thread and returns its result (inline when already there).</summary>
        public T Invoke<T>(Func<T> function)
        {
            if (IsMainThread)
            {
                return function();
            }
            var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (gate)
            {
                if (stopping)
                {
                    throw new InvalidOperationException("The main loop has stopped.");
                }
            }
            Post(_ =>
            {
                try
                {
                    result.SetResult(function());
                }
                catch (Exception ex)
                {
                    result.SetException(ex);
                }
            }, null);
            return result.Task.GetAwaiter().GetResult();
        }

        public void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        /// <summary>True when no work is queued or running and none ran for <paramref name="settle"/>.</summary>
        public bool IsQuiet(TimeSpan settle)
        {
            lock (gate)
            {
                return queue.Count == 0 && !running && clock.Elapsed - lastActivity >= settle;
            }
        }

        public void Dispose()
        {
            lock (gate)
            {
                stopping = true;
                queue.Clear();
                Monitor.PulseAll(gate);
            }
            if (!IsMainThread)
            {
                thread.Join(TimeSpan.FromSeconds(5));
            }
        }

        private void Run()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                (SendOrPostCallback Callback, object State) item;
                lock (gate)
                {
                    while (queue.Count == 0 && !stopping)
                    {
                        Monitor.Wait(gate);
                    }
                    if (stopping)
                    {
                        return;
                    }
                    item = queue.Dequeue();
                    running = true;
                }
                try
                {
                    item.Callback(item.State);
                    AfterEachItem?.Invoke();
                }
                catch (Exception ex)
                {
                    Report(ex);
                }
                finally
                {
                    lock (gate)
                    {
                        running = false;
                        lastActivity = clock.Elapsed;
                    }
                }
            }
        }

        private void Report(Exception ex)
        {
            try
            {
                UnhandledException?.Invoke(ex);
            }
            catch (Exception)
            {
            }
        }
    }
}
