/*
 * Backs a start page that offers two ways to reach LoginFormPage. The Release choice first points
 * ApiConstants.SelectedReleaseBaseUrlAtDebugMode at ApiConstants.ReleaseBaseLMS. The Debug choice
 * navigates without touching that setting, so it keeps whatever value it already had. Both
 * commands observe CanNavigate and clear it during navigation, so repeated taps are blocked.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.Services.Interfaces;
using System;
using System.Threading.Tasks;
namespace Evvotix.ViewModels.Pages
{
    public class SelectDebugReleasePageViewModel : ViewModelBase
    {
        private DelegateCommand debugCommand;
        private DelegateCommand releaseCommand;
      
        #region AskCommand
        public DelegateCommand DebugCommand { get => debugCommand; set { if (object.Equals(debugCommand, value)) return; debugCommand = value; OnPropertyChanged(); } }
        public DelegateCommand ReleaseCommand { get => releaseCommand; set { if (object.Equals(releaseCommand, value)) return; releaseCommand = value; OnPropertyChanged(); } }
        #endregion

        public SelectDebugReleasePageViewModel(INavigationService navigationService,            
            IPageDialogService pageDialogService, IUserDialogs pageDialog,
            ISettingsService settingsService,  IDialogService dialogService
            ,  ILoadingPageService loadingdialogService)
            : base(navigationService, pageDialogService, pageDialog, settingsService,dialogService,loadingdialogService)
        {
     
            DebugCommand = new DelegateCommand(async () =>
            {
                await DebugHandlerAsync();
            }).ObservesCanExecute(() => CanNavigate);

            ReleaseCommand = new DelegateCommand(async () =>
            {
                await ReleaseHandlerAsync();
            }).ObservesCanExecute(() => CanNavigate);
        }
        #region Command Handlers

        private async Task DebugHandlerAsync()
        {     
                CanNavigate = false;
                await NavigationService.NavigateAsync("LoginFormPage");
                CanNavigate = true;
            
        }
        private async Task ReleaseHandlerAsync()
        {         
                CanNavigate = false;
                // Because this is a static member, the value stays set after this page is left,
                // until something else assigns it.
                ApiConstants.SelectedReleaseBaseUrlAtDebugMode = ApiConstants.ReleaseBaseLMS;
                await NavigationService.NavigateAsync("LoginFormPage");
                CanNavigate = true;
        }

        #endregion
    }
}
