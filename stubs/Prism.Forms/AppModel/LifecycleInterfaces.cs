// Stand-in for Prism.AppModel (Prism 7.2): the page and application lifecycle contracts, called by
// PageNavigationService (page Appearing/Disappearing) and PrismApplicationBase (OnSleep/OnResume).
namespace Prism.AppModel
{
    /// <summary>Follows the page's Appearing and Disappearing events.</summary>
    public interface IPageLifecycleAware
    {
        void OnAppearing();

        void OnDisappearing();
    }

    /// <summary>Told when the application sleeps or resumes, on the view model of the page on screen.</summary>
    public interface IApplicationLifecycleAware
    {
        void OnResume();

        void OnSleep();
    }
}
