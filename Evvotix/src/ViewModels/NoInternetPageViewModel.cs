/*
 * Backs the no-internet page. Its retry command asks the connection service whether the device is
 * online: if so, it resets navigation to the splash screen, and if not, it shows a red toast for
 * five seconds. It derives from BindableBase directly and keeps its own navigation, dialog and
 * connection services instead of getting them from the shared base view model.
 */
using Acr.UserDialogs;

using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;

using Evvotix.Services.Interfaces;

using System.Drawing;
using System.Threading.Tasks;

namespace Evvotix.ViewModels
{
    public class NoInternetPageViewModel : BindableBase
    {
        #region Fields
        private DelegateCommand _ReTryCommand;
        protected readonly IUserDialogs _userDialogs;
        private INavigationService _navigationService1;
        private IConnectionService _connectionService1;

        #endregion
        #region Proprites & setters
        public DelegateCommand ReTryCommand
        {
            get => _ReTryCommand;
            set
            {
                if (Equals(_ReTryCommand, value))
                {
                    return;
                }
                _ReTryCommand = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Although it is named like a field, this is a notifying property over
        /// _navigationService1. The constructor sets it, which raises a change notification.
        /// </summary>
        public INavigationService _navigationService
        {
            get => _navigationService1;
            set
            {
                if (Equals(_navigationService1, value))
                {
                    return;
                }
                _navigationService1 = value;
                OnPropertyChanged();
            }
        }
        public IConnectionService _connectionService
        {
            get => _connectionService1;
            set
            {
                if (Equals(_connectionService1, value))
                {
                    return;
                }
                _connectionService1 = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Constructor
        public NoInternetPageViewModel(
                                       INavigationService navigationService,
                                       IUserDialogs userDialogs,
                                       IConnectionService connectionService
                                       )
        {
            _navigationService = navigationService;
            _connectionService = connectionService;
            _userDialogs = userDialogs;
            // This command has no can-execute condition, so it stays enabled while a retry is
            // running.
            ReTryCommand = new DelegateCommand(async () => { await Retry(); });
        }

        private async Task Retry()
        {
            {

                if (_connectionService.IsConnected())
                {
                   // The leading slash makes this an absolute navigation, so the navigation stack
                   // is replaced and this page is not left behind the splash screen.
                   await _navigationService.NavigateAsync("/NavigationPage/SplashScreenPage");
                }
                else
                {
                    var toast = new ToastConfig("لا يوجد اتصال بالإنترنت");
                    toast.SetBackgroundColor(Color.Red);
                    // The toast stays on screen for five seconds.
                    toast.Duration = System.TimeSpan.FromSeconds(5);
                    UserDialogs.Instance.Toast(toast);
                    _userDialogs.Toast(toast);
                }

            }
        }
        #endregion






    }
}
