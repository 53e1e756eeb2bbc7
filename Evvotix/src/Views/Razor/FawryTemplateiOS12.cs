namespace Evvotix.Views.Razor
{
    /// <summary>
    /// The Fawry checkout page for iOS 12 and older web views (FawrySubscriptionPageViewModel picks
    /// it there). Its template source is gone, so it writes the same page as FawryTemplate.
    /// </summary>
    public class FawryTemplateiOS12 : FawryTemplate
    {
    }
}
