using Acr.UserDialogs;
using Xamarin.Forms;
using Evvotix.Services.Interfaces;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// Shows and hides the app's loading state through Acr.UserDialogs' loading overlay.
    /// </summary>
    public class LoadingPageService : ILoadingPageService
    {
        private ContentPage _loadingPage;

        public LoadingPageService()
        {
        }

        /// <summary>
        /// A page given here lends its Title to the overlay; without one the overlay has no text.
        /// </summary>
        public void InitLoadingPage(ContentPage loadingIndicatorPage = null)
        {
            _loadingPage = loadingIndicatorPage;
        }

        public void ShowLoadingPage()
        {
            UserDialogs.Instance.ShowLoading(_loadingPage?.Title);
        }

        public void HideLoadingPage()
        {
            UserDialogs.Instance.HideLoading();
        }
    }
}
