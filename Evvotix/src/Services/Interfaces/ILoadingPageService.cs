/*
 * Sets up a loading page, optionally from a given ContentPage, and shows or hides it.
 */
using Xamarin.Forms;

namespace Evvotix.Services.Interfaces
{
    public interface ILoadingPageService
    {
        void InitLoadingPage(ContentPage loadingIndicatorPage = null);
        void ShowLoadingPage();
        void HideLoadingPage();
    }
}
