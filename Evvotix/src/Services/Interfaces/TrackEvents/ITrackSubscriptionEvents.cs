/*
 * Declares subscription funnel tracking: an Active flag, parameter setup from a source, then
 * events for the click, the request, success and failure, each with a default event name.
 */
namespace Evvotix.Services.Interfaces.TrackEvents
{
    public interface ITrackSubscriptionEvents
    {
        bool Active { get; set; }

        void InitializeParamters(string source);

        void SubscriptionClick(string EventName = "Subscribe_Click");
        void InitialSubscription(string ServiceProvider, string ProductName,string NetworkOpertor, string EventName = "Subscribe_Request");

        void SuccessSubscription(string EventName = "Subscription_Success");
        void FailSubscription(string EventName = "Subscription_Failed");
    }
}
