/*
 * Backs a popup shown for locked content, offering either to close it or to go to the subscription
 * form. The subscribe path records a click through the injected tracker, removes the top popup if
 * one is open, then navigates with grade, user and product parameters read from settings.
 * CanNavigate stays false for that whole sequence so the view can bind to it.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using System.Threading.Tasks;
using Evvotix.Services.Interfaces;
using Rg.Plugins.Popup.Services;

namespace Evvotix.ViewModels.PopUps
{
    public class LockedLOPopupPageViewModel : BindableBase
    {
        private INavigationService _navigationService;
        private readonly ISettingsService _settingsService;
        private readonly Evvotix.Services.Interfaces.TrackEvents.ITrackSubscriptionEvents _trackSubscriptionEvents;

        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand { get => _closeCommand; set => SetProperty(ref _closeCommand, value); }

        private DelegateCommand _navigateToSubscribePageCommand;
        public DelegateCommand NavigateToSubscribePageCommand { get => _navigateToSubscribePageCommand; set => SetProperty(ref _navigateToSubscribePageCommand, value); }

        private bool _canNavigate = true;
        public bool CanNavigate
        {
            get => _canNavigate;
            set => SetProperty(ref _canNavigate, value);
        }


        public LockedLOPopupPageViewModel(INavigationService navigationService, ISettingsService settingsService, 
            Evvotix.Services.Interfaces.TrackEvents.ITrackSubscriptionEvents trackSubscriptionEvents)
        {
            _navigationService = navigationService;
            _settingsService = settingsService;
            _trackSubscriptionEvents = trackSubscriptionEvents;

            CloseCommand = new DelegateCommand(async () => await PopupNavigation.Instance.PopAsync());
            NavigateToSubscribePageCommand = new DelegateCommand(async () => await NavigateToSubscribePage());
        }


        private async Task NavigateToSubscribePage()
        {
            CanNavigate = false;
            TrackSubscriptionClick();

            // The count check skips PopAsync when no popup is open; otherwise the popup is closed
            // before page navigation starts.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAsync();

            var navParam = new NavigationParameters();
            // Throws on a non-numeric year setting; by then the popup has already been popped, and
            // no page navigation follows.
            var yearId = int.Parse(_settingsService.YearIdSetting);
            navParam.Add("GradeId", _settingsService.YearIdSetting);
            navParam.Add("UserId", _settingsService.UserIdSetting);
            navParam.Add("PaymentProduct", "EvvoTix");

            // Uses Prism's default modal and animation settings, and CanNavigate is reset only
            // once this await finishes.
            await _navigationService.NavigateAsync(nameof(Views.Subscription.SubscribtionFormPage), navParam);

            CanNavigate = true;
        }


        private void TrackSubscriptionClick()
        {

            // The fixed event name is the only data passed with the click.
            _trackSubscriptionEvents.SubscriptionClick("Subscribe_Click");
        }

    }
}
