/*
 * Backs the landing page. Each OnAppearing applies the light theme and starts a background load of
 * the landing sections, moving ContentState from Loading to Success or Error so the view can
 * switch layouts. The navigation commands share the base class's CanNavigate flag: a handler
 * clears it before navigating and sets it again afterwards, and ObservesCanExecute keeps every
 * command disabled in between. Selected content opens a video page for items of type "youtube" and
 * a static page for any other type, passing the item's URL under the "Url" key.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LandingPage;
using Evvotix.Views;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.UI.Views;
using System.Reactive.Subjects;

using Xamarin.Essentials;
using Sharpnado.Tasks;

using Prism.Common;
using Prism.Services.Dialogs;
using Evvotix.Networking.Result;
using ReactiveUI;

namespace Evvotix.ViewModels
{
    public class LandingPageViewModel : ViewModelBase
    {
        private readonly IHomeService _homeService;


        #region Fields
        private DelegateCommand _loginCommand;
      

        private DelegateCommand<ListItem> _gameLandCommand;
        private Evvotix.DTO.LstModel _homeSection;


        #endregion
        
        #region Proprites & setters
        public DelegateCommand LoginCommand
        {
            get => _loginCommand;
            set
            {
                if (Equals(_loginCommand, value))
                {
                    return;
                }
                _loginCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<ListItem> GameLandCommand
        {
            get => _gameLandCommand;
            set
            {
                if (Equals(GameLandCommand, value))
                {
                    return;
                }
                _gameLandCommand = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// This private property sits between HomeSection and its field. Its setter raises both
        /// HomeSection and homeSection, so a set made through HomeSection raises HomeSection twice:
        /// once here and once in the public setter.
        /// </summary>
        Evvotix.DTO.LstModel homeSection
        {
            get => _homeSection;
            set
            {
                if (Equals(_homeSection, value))
                {
                    return;
                }
                _homeSection = value;
                OnPropertyChanged(nameof(HomeSection));
                OnPropertyChanged();
            }
        }

        public Evvotix.DTO.LstModel HomeSection
        {
            get => homeSection;
            set
            {
                if (Equals(HomeSection, value))
                {
                    return;
                }

                homeSection = value;
                RaisePropertyChanged(nameof(HomeSection));
            }
        }


        private LayoutState _contentState;
        public LayoutState ContentState
        {
            get => _contentState;
            set
            {
                if (_contentState == value)
                    return;

                _contentState = value;
                RaisePropertyChanged(nameof(ContentState));
            }
        }


        ObservableCollection<ListSectionDTO> _viewModel;
        /// <summary>
        /// Follows the same layering as homeSection: the public ViewModel setter goes through this
        /// property, which raises both names before the public setter raises ViewModel again.
        /// </summary>
        ObservableCollection<ListSectionDTO> viewModel
        {
            get => _viewModel;
            set
            {
                if (Equals(_viewModel, value))
                {
                    return;
                }
                _viewModel = value;
                OnPropertyChanged(nameof(ViewModel));
                OnPropertyChanged();
            }
        }
        public ObservableCollection<ListSectionDTO> ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(ViewModel, value))
                {
                    return;
                }

                viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }




        /// <summary>
        /// Every read of this property builds a new command, each tied to CanNavigate through
        /// ObservesCanExecute.
        /// </summary>
        public DelegateCommand<ListItem> SelectedContent
        {
            get
            {
                return new DelegateCommand<ListItem>(async (content) =>
                {
                    // A null item does nothing and leaves CanNavigate as it was.
                    if (content != null)
                    {
                        // Clearing the flag disables every command observing CanNavigate until the
                        // awaited navigation returns, so a second tap cannot start a second
                        // navigation.
                        CanNavigate = false;


                        NavigationParameters navigationParameters = new NavigationParameters();
                        string url = string.Empty;
                        // This is an exact, case-sensitive match. An item whose Type is "YouTube"
                        // therefore goes to StaticContentPage.
                        if (content.Type == "youtube")
                        {
                            navigationParameters.Add("Url", content.URL);
                            await NavigationService.NavigateAsync("VideoContentPage", navigationParameters);
                        }
                        else
                        {
                            url = content.URL;
                            navigationParameters.Add("Url", url);
                            await NavigationService.NavigateAsync("StaticContentPage", navigationParameters);
                        }




                        CanNavigate = true;
                    }
                }).ObservesCanExecute((() => CanNavigate));
            }
        }


        /// <summary>
        /// Builds a new command on each read, like SelectedContent. It always opens the competition
        /// page with the URL from ConfigurationConstant rather than with an item's URL.
        /// </summary>
        public DelegateCommand CompitationCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    CanNavigate = false;



                    NavigationParameters navigationParameters = new NavigationParameters();
                    navigationParameters.Add("Url", ConfigurationConstant.CompetitionUrl);
                    await NavigationService.NavigateAsync("CompitationContentPage", navigationParameters);


                    CanNavigate = true;
                }).ObservesCanExecute((() => CanNavigate));
            }
        }
        #endregion

        #region Constructor
        public LandingPageViewModel(INavigationService navigationService,
                                    IPageDialogService pageDialogService,
                                    IUserDialogs pageDialog,
                                    IHomeService homeService,
                                    ISettingsService settingsService,
                                    IDialogService dialogService,
                                    ILoadingPageService lodingPageService,
                                    IAppConfig appConfig) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _homeService = homeService;

            // These two commands are created once and are gated by the same CanNavigate flag as
            // the content commands.
            LoginCommand = new DelegateCommand(async () => { await Login(); }).ObservesCanExecute((() => CanNavigate));
            GameLandCommand = new DelegateCommand<ListItem>(async (obj) => { await GameLandHandler(obj); }).ObservesCanExecute((() => CanNavigate));


        }

        private async Task GameLandHandler(ListItem listItem)
        {
        }
        #endregion

        #region Private
        private async Task Login()
        {
            CanNavigate = false;

          
              // Passes no parameters and uses non-modal navigation with the page transition
              // animation turned off.
              await  NavigationService.NavigateAsync("LoginFormPage", null, false,animated: false);
           

            CanNavigate = true;
        }

        /// <summary>
        /// The state becomes Success only when the call succeeds with at least one section; an
        /// empty or failed result sets ContentState to Error.
        /// </summary>
        private async Task FirtApiCall()
        {
            try
            {

                // Loading is set before the await, so the view shows its loading layout while the
                // request is in flight.
                ContentState = LayoutState.Loading;

                var response = await _homeService.FETCHLANDINGPAGELIST();
                // Because && short-circuits, response.Data is only read when ResultType is
                // Success.
                if (response.ResultType== ResultType.Success && response.Data.ListSection.Count > 0)
                {
                    // The sections are copied into a new collection and ViewModel is replaced, so
                    // the view rebinds to the whole new list.
                    ViewModel = new ObservableCollection<ListSectionDTO>(response.Data.ListSection);
                    // IsBusy is cleared only on this success path.
                    IsBusy = false;
                    ContentState = LayoutState.Success;
                }
                else
                {
                    ContentState = LayoutState.Error;
                }
            }
            catch (TaskCanceledException e)
            {
                // TaskCanceledException derives from OperationCanceledException, so its catch must
                // come first to be reachable. This case goes to NoInternetPage and leaves
                // ContentState at Loading.
                Console.WriteLine(e.Message);
                await NavigationService.NavigateAsync("NavigationPage/../LandingPage/NoInternetPage");
            }
            catch (OperationCanceledException e)
            {
                // Other cancellations are only logged, and ContentState stays at Loading.
                Console.WriteLine(e.Message);
            }
            catch (Exception e)
            {
                // Any other failure is logged and shown as the error layout.
                Console.WriteLine(e.Message);
                ContentState = LayoutState.Error;
            }
        }


        #endregion

        #region Public
        public override void OnAppearing()
        {
            // The theme is applied again on every appearance, not only the first.
            ThemeHelper.SetAppTheme(Theme.DefaultLight);

            // FirtApiCall starts right away, and TaskMonitor observes the wrapped task without
            // awaiting it, so OnAppearing returns at once. The list is reloaded each time the page
            // appears.
            TaskMonitor.Create(RunSafe(FirtApiCall()));
        }
       
      
        #endregion
    }
}
