/*
 * Prism pub-sub events: a term change is published as a string, and two further events each carry
 * a double.
 */
using Prism.Events;

namespace Evvotix.EventAggregator
{
    public class ChangeTermEvent : PubSubEvent<string>
    {
    }
    public class SubjectTotalEvent : PubSubEvent<double>
    {

    }
    public class LOUpdatedEvent : PubSubEvent<double>
    {
    }
}
