/*
 * Shows a video page. Initialize reads the Url navigation parameter and wraps it in an HTML page
 * whose only content is an iframe, exposed as htmlWebview; CloseCommand goes back one page.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// Plays a landing video: the item's address in an embedded player page.
    /// </summary>
    public class VideoContentPageViewModel : ViewModelBase
    {
        private HtmlWebViewSource _htmlWebview;
        public HtmlWebViewSource htmlWebview
        {
            get => _htmlWebview;
            set => SetProperty(ref _htmlWebview, value);
        }

        public DelegateCommand CloseCommand { get; }

        public VideoContentPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            // Closing simply goes back; nothing is stopped or cleared first.
            CloseCommand = new DelegateCommand(async () => await NavigationService.GoBackAsync());
        }

        public override void Initialize(INavigationParameters parameters)
        {
            var url = parameters.GetValue<string>("Url");
            // A zero body margin and 100% width and height let the frame fill the whole view. The
            // frameborder and allowfullscreen attributes remove the border and let the player
            // switch to full screen.
            htmlWebview = new HtmlWebViewSource
            {
                Html = $"<html><body style=\"margin:0\"><iframe src=\"{url}\" width=\"100%\" height=\"100%\" frameborder=\"0\" allowfullscreen></iframe></body></html>"
            };
        }
    }
}
