// Stand-in for Prism.Events (Prism 7.2): IEventAggregator, EventAggregator, PubSubEvent<T>.
// Real work: one event instance per type; Publish calls the subscribers synchronously on the
// publishing thread. Subscribers are held by strong references (Prism holds them weakly by default).
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    /// <summary>
    /// GetEvent hands out one shared event per type, made on first request; Publish calls a
    /// snapshot of its subscribers.
    /// </summary>
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    /// <summary>Returned by Subscribe; disposing it ends the subscription.</summary>
    public sealed class SubscriptionToken : IDisposable
    {
        readonly Action _unsubscribe;

        internal SubscriptionToken(Action unsubscribe)
        {
            _unsubscribe = unsubscribe;
        }

        public void Dispose()
        {
            _unsubscribe();
        }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        /// <summary>
        /// Only this overload exists here; Prism also accepts a ThreadOption, a keep-alive flag and
        /// a filter.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
            return new SubscriptionToken(() => Unsubscribe(action));
        }

        void Unsubscribe(Action<TPayload> action)
        {
            lock (_subscribers)
            {
                _subscribers.Remove(action);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            foreach (var subscriber in subscribers)
            {
                subscriber(payload);
            }
        }
    }
}
