/*
 * Presents a fixed list of two web games to a student and opens the chosen one in a page that
 * matches its orientation. The constructor builds GameList, appending the current user id to each
 * game's source URL as its token query value. SelectLOItemCommand wraps the tapped game's source
 * in an LOItem and navigates to a landscape or portrait page chosen by Orientation. CanNavigate is
 * false during that navigation, which disables the command through ObservesCanExecute.
 */
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Extensions;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Data.TrackEvents;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views;
using Evvotix.Views.Student;
using Sharpnado.Tasks;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    public class GameLandPageViewModel: ViewModelBase
    {
        private IGameLandService gameLandService;
        private IGameLandService _gameLandService
        {
            get => gameLandService; set
            {
                if (Equals(value, gameLandService))
                {
                    return;
                }
                gameLandService = value;
                OnPropertyChanged();
            }
        }
        

       

        private ObservableCollection<GameLand> _GameList;
        public ObservableCollection<GameLand> GameList
        {
            get => _GameList; set
            {
                if (Equals(value, _GameList))
                {
                    return;
                }
                _GameList = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<GameLand> _SelectLOItemCommand;
        public DelegateCommand<GameLand> SelectLOItemCommand
        {
            get => _SelectLOItemCommand; set
            {
                if (Equals(value, _SelectLOItemCommand))
                {
                    return;
                }
                _SelectLOItemCommand = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Builds a new DelegateCommand on every read, so each binding gets its own instance;
        /// running it navigates back.
        /// </summary>
        public DelegateCommand CloseCommand
        {
            get => new DelegateCommand(async () => await NavigationService.GoBackAsync());
        }
        /// <summary>
        /// Orientation 1 opens LOLandScapePage and 2 opens InActivePortraitPage; any other value
        /// navigates nowhere but still sets CanNavigate back to true. The source URL is passed as
        /// an LOItem under the key "LOItem", so the receiving view model must look it up by that
        /// exact string.
        /// </summary>
        private async Task SelectLOItemHandlerAsync(GameLand item)
        {
            this.CanNavigate = false;
            NavigationParameters parms = new NavigationParameters();
            LOItem myItem = new LOItem() { MyFile = item.Source };
            parms.Add("LOItem", myItem);
            if (item.Orientation == 1)
            {
                await NavigationService.NavigateAsync(nameof(LOLandScapePage), parms);
            }
            if (item.Orientation == 2)
            {
                await NavigationService.NavigateAsync(nameof(InActivePortraitPage), parms);
            }
            this.CanNavigate = true;
        }


        /// <summary>
        /// CurrentUser.UserId is read once here, so the game URLs keep the user id current at
        /// construction even if the user changes later.
        /// </summary>
        public GameLandPageViewModel(INavigationService navigationService,
IPageDialogService pageDialogService, Acr.UserDialogs.IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService, IGameLandService gameLandService)
: base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _gameLandService = gameLandService;
            GameList = new ObservableCollection<GameLand>()
            {
                new GameLand() { Id = 1,Orientation=1,Thum= "https://www.edu-games.example/Game01/magicbook.png",Source= "https://www.edu-games.example/Game01/index.html?token="+CurrentUser.UserId },
            new GameLand() { Id = 2,Orientation=2,Thum= "https://www.edu-games.example/Game02/fishing.png",Source= "https://www.edu-games.example/Game02/index.html?token="+CurrentUser.UserId }

            };
            SelectLOItemCommand = new DelegateCommand<GameLand>(async (GameLand item) => await SelectLOItemHandlerAsync(item)).ObservesCanExecute(() => CanNavigate);
        }




        public override async void Initialize(INavigationParameters parameters)
        {
           
        }
        private async Task GetFirstCall()
        {
            var _gameLandServiceResponse = await _gameLandService.GetGameLandList();
            if (_gameLandServiceResponse.Error == null)
                return;
            if (_gameLandServiceResponse.Error.ErrorCode == 0)
            {
                GameList = new ObservableCollection<GameLand>(_gameLandServiceResponse.GameLands);
               
            }
        }
        public override void OnAppearing()
        {
            base.OnAppearing();
        }
        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
