/*
 * Splash-screen view model that waits a platform-dependent delay after Initialize, then chooses
 * and opens the app's first page. When the device is offline it opens the no-internet page and
 * stops. Otherwise it loads remote app configuration into ConfigurationConstant, falling back to
 * defaults. It then passes the stored current user through a chain of navigation handlers and
 * navigates to the page and parameters the chain produces. The stored term selection is applied to
 * CurrentTerm only after that navigation has been awaited.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.ViewModels.Design;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Pages
{
    public class SplashScreenPageViewModel: ViewModelBase
    {

        /// <summary>
        /// Extra services go through their property setters, so each assignment raises a property
        /// change notification.
        /// </summary>
        public SplashScreenPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService
            , IUserDialogs pageDialog,
            ISettingsService settingsService, IDialogService dialogService, ILoadingPageService loadingdialogService,
            IConnectionService _connectionService  , IAuthenticationService2 auth,
            IAppConfig appConfig, ITrackSubscriptionEvents trackEvents) : 
            base(navigationService, pageDialogService, pageDialog, settingsService, dialogService,loadingdialogService)
        {
            ConnectionService = _connectionService; 
            _auth = auth;
            _appConfig = appConfig;
            _trackEvents = trackEvents;
        }

        private IConnectionService _connectionService;

        private IConnectionService ConnectionService
        {
            get { return _connectionService; }
            // Assigning the same instance again returns early, so no notification is raised.
            set { if (Equals(_connectionService, value))
                {
                    return;
                }
                _connectionService = value;
                OnPropertyChanged(nameof(ConnectionService));
            }
        }

        private IAuthenticationService2 auth;
        private IAuthenticationService2 _auth
        {
            get { return auth; }
            set
            {
                if (Equals(auth, value))
                {
                    return;
                }
                auth = value;
                OnPropertyChanged(nameof(_auth));

            }
        }

        private IAppConfig _appconfig;

        public IAppConfig _appConfig
        {
            get { return _appconfig; }
            set { if (Equals(_appconfig, value))
                {
                    return;
                }
                _appconfig = value;
                OnPropertyChanged(nameof(_appConfig));
            }
        }

        private ITrackSubscriptionEvents trackSubscriptionEvents;

        public ITrackSubscriptionEvents _trackEvents
        {
            get { return trackSubscriptionEvents; }
            set
            {
                if (Equals(trackSubscriptionEvents, value))
                {
                    return;
                }
                trackSubscriptionEvents = value;
                OnPropertyChanged(nameof(_trackEvents));
            }
        }

        /// <summary>
        /// Any outcome leaves ConfigurationConstant initialised: fetched data is used when present,
        /// and a null result or any exception falls back to the parameterless Init. The exception
        /// is swallowed, so callers never see a config failure.
        /// </summary>
        private async Task ConfigRegister()
        {
            try
            {
                var configData = await _appConfig.GetAppConfig();
                if (configData == null)
                {
                    ConfigurationConstant.Init();
                    return;
                }
                ConfigurationConstant.Init(configData);

            }catch(Exception)
            {
                ConfigurationConstant.Init();
            }
        }


        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The string comparison picks a 4500 ms wait on iOS and a 2500 ms wait on every other
            // platform before loading starts.
            if (Device.RuntimePlatform == "iOS") {   
                await Task.Delay(4500);
            }
            else
            {
                await Task.Delay(2500);
            }


            await InitializeFirstLoad();
        }


        private async Task InitializeFirstLoad()
        {
            // When offline, config is not loaded and the stored term is not applied, because the
            // method returns right after navigating.
            if (!ConnectionService.IsConnected())
            {
                await NavigationService.NavigateAsync("/NavigationPage/NoInternetPage");
                return;
            }

            // Config must be registered before InitializeFirstPage, which reads
            // ConfigurationConstant.Term.
            await ConfigRegister();
            await InitializeFirstPage();
            SettingCurrentTerm();

        }


        /// <summary>
        /// A missing key and a stored value of 0 are treated alike as no selection, and CurrentTerm
        /// is left as it was. For example, a stored 7 sets CurrentTerm to 7.
        /// </summary>
        private void SettingCurrentTerm()
        {
            if (Preferences.ContainsKey(ConfigurationConstant.SelectedTermId))
            {
                var termId = Preferences.Get(ConfigurationConstant.SelectedTermId, 0);

                if (termId != 0)
                {
                    CurrentTerm = termId;
                }

            }
        }





        private bool CheckForceUpdate()
        {
            return false;
        }


        private async Task InitializeFirstPage()
        {
            if (CheckForceUpdate()) {
                await NavigationService.NavigateAsync("/NavigationPage/ForceUpdatePage");
                return;
            }


            // Second guard: if Term is still null after registration, defaults are applied again.
            if (ConfigurationConstant.Term == null)
            {
                ConfigurationConstant.Init();
            }

            User current_user = SettingsService.GetCurrentUserSetting();




            // Each handler wraps the next one, and DeepLinkTrackHandler ends the chain with a null
            // successor. The outermost handler is the one that is called and then queried for its
            // results.
            var handler = new BaseNavigationHandler(new FetchCurrentUserHandler(new UserHomeNavigationHandler(
                new SetUserThemeHandler(
                    new DeepLinkTrackHandler(null ,_trackEvents,_auth)
                   )
              )));

            handler.handleNagigate(current_user);

            // Page parameters and page name are read only after handleNagigate has run over the
            // current user.
            var param = handler.GetPageParams();

            var Nav = handler.GetNavigationPage();

            // The leading slash makes this an absolute Prism navigation, so the splash page is
            // replaced instead of staying on the back stack.
            await NavigationService.NavigateAsync($"/NavigationPage/{Nav}",param);



        }


    }
}
