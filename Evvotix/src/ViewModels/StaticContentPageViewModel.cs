/*
 * Page view model that shows static content from a URL. The constructor only hands its services to
 * ViewModelBase, and Initialize reads the "Url" navigation parameter into the bindable Url
 * property.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;

using Evvotix.Services.Interfaces;


namespace Evvotix.ViewModels
{
    public class StaticContentPageViewModel : ViewModelBase
    {

        private string _Url;

        public string Url
        {
            get { return _Url; }
            set
            {
                if (string.Equals(_Url, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref _Url, value);
            }
        }
        public StaticContentPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {

        }

        public override void Initialize(INavigationParameters parameters)
        {
            // A view bound to Url updates here because the setter raises a change whenever the new
            // string differs.
            Url = parameters.GetValue<string>("Url");
        }
    }
}
