/*
 * Backs a choice page in the parent flow that offers two paths, each a Prism command that
 * navigates to a named page: one for a child who already has an account, one for signing a new
 * child up.
 */
using System;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Acr.UserDialogs;
using Evvotix.Services.Interfaces;
namespace Evvotix.ViewModels.Parent
{
    public class ParentAddingStudentPageViewModel : ViewModelBase
    {
        public ParentAddingStudentPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, 
            ISettingsService settingsService, IDialogService dialogService
            , ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, pageDialog, settingsService
                  , dialogService, lodingPageService)
        {
        }
        /// <summary>
        /// Each read creates a new command; the string passed to NavigateAsync must match a page
        /// registered for navigation.
        /// </summary>
        public DelegateCommand HasAccountCommand
        {
            get
            {
                return new DelegateCommand(async () => {
                    await NavigationService.NavigateAsync("ParentSendInvitationPage");
                });
            }
        }
        public DelegateCommand SignupAccountCommand
        {
            get
            {
                return new DelegateCommand(async () => {
                    await NavigationService.NavigateAsync("ParentRegisterStudentPage");
                });
            }
        }
    }
}
