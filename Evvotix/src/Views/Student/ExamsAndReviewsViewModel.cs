/*
 * View model that adds no state or behaviour of its own to ViewModelBase: the constructor hands
 * its six injected services straight to the base class, and Initialize is overridden to do nothing
 * with the navigation parameters it receives.
 */
using Acr.UserDialogs;
using Plugin.FirebasePushNotification;
using Plugin.FirebasePushNotification.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels;
using SlideOverKit;
using Device = Xamarin.Forms.Device;
namespace Evvotix.Views.Student
{
    public class ExamsAndReviewsViewModel : ViewModelBase
    {
        #region Constructors


        public ExamsAndReviewsViewModel(INavigationService navigationService, IPageDialogService pageDialogService
            , IUserDialogs pageDialog
            , ISettingsService settingsService, IDialogService dialogService, ILoadingPageService loadingdialogService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {

        }


        #endregion

        #region Methods
        /// <summary>
        /// The body does not call base.Initialize, so whatever the base class does in Initialize
        /// does not run for this view model.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {

        }
        #endregion
    }
}
