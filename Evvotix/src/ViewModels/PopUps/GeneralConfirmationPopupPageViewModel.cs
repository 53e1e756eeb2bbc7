/*
 * Backs a confirmation popup with two commands: one pops the topmost popup from the Rg popup
 * stack, and the other opens the subscription form page. CanNavigate is false while the
 * subscription navigation runs and true again after it, so the view can bind to it.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using System.Threading.Tasks;
using Evvotix.Services.Interfaces;
using Rg.Plugins.Popup.Services;

namespace Evvotix.ViewModels.PopUps
{
    public class GeneralConfirmationPopupPageViewModel : BindableBase
    {
        private INavigationService _navigationService;
        private readonly ISettingsService _settingsService;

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


        public GeneralConfirmationPopupPageViewModel(INavigationService navigationService, ISettingsService settingsService)
        {
            _navigationService = navigationService;
            _settingsService = settingsService;

            CloseCommand = new DelegateCommand(async () => await PopupNavigation.Instance.PopAsync());
            NavigateToSubscribePageCommand = new DelegateCommand(async () => await NavigateToSubscribePage());
        }


        private async Task NavigateToSubscribePage()
        {
            // Cleared before any await, so a bound view sees navigation in progress; it returns to
            // true only after NavigateAsync completes.
            CanNavigate = false;
            TrackSubscriptionClick();

            var navParam = new NavigationParameters();
            // int.Parse throws on a non-numeric year setting, which ends the method before any
            // navigation.
            var yearId = int.Parse(_settingsService.YearIdSetting);
            navParam.Add("GradeId", _settingsService.YearIdSetting);
            navParam.Add("UserId", _settingsService.UserIdSetting);
            navParam.Add("PaymentProduct", "EvvoTix");

            // The two false arguments ask for non-modal navigation without animation, and this
            // popup is not popped before the page is pushed.
            await _navigationService.NavigateAsync(nameof(Views.Subscription.SubscribtionFormPage), navParam, false, false);

            CanNavigate = true;
        }


        private void TrackSubscriptionClick()
        {
        }

    }
}
