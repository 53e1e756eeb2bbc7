/*
 * Shows one subject to a parent and offers two navigations from it: the subject's progress page
 * and its parent guide. The Subject arrives through the navigation parameters in Initialize, and
 * both handlers read it, so they depend on Initialize having supplied it. Both commands observe
 * CanNavigate. Each handler clears it before navigating and sets it again afterwards, so a second
 * tap during navigation is ignored.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Views.PopUps;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.ViewModels.Parent
{
    public class ParentSubjectsHomePageViewModel : ViewModelBase
    {
        public DelegateCommand ParentGuideCommand { get => parentguide; set { if (Equals(parentguide, value)) return; parentguide = value; OnPropertyChanged(); } }
        public DelegateCommand ProgressInSubjectCommand { get => progressinsubject; set { if (Equals(progressinsubject, value)) return; progressinsubject = value; OnPropertyChanged(); } }
        private DelegateCommand parentguide;
        private DelegateCommand progressinsubject;
        private Subject subject;

        public Subject Subject { get => subject; set { if (Equals(subject, value)) return; subject = value; OnPropertyChanged(); } }

        public ParentSubjectsHomePageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService) : base(
                navigationService
                , pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            // ObservesCanExecute re-evaluates CanExecute whenever CanNavigate raises a change, so
            // both commands are disabled and enabled together.
            ProgressInSubjectCommand = new DelegateCommand(async () => await SubjectProgressNavigationHandler()).ObservesCanExecute(() => this.CanNavigate);
            ParentGuideCommand = new DelegateCommand(async () => await ParentGuideNavigationHandler()).ObservesCanExecute(() => this.CanNavigate);

        }

        public override void Initialize(INavigationParameters parameters)
        {
            // Without the "Subject" key, Subject keeps its previous value.
            if (parameters.ContainsKey(nameof(Subject)))
            {
                Subject = parameters.GetValue<Subject>(nameof(Subject));
            }
        }
        private async Task SubjectProgressNavigationHandler()
        {
            CanNavigate = false;
            NavigationParameters parameters = new();
            // Only the id is passed, under the key "SubjectId", so the progress page must load its
            // own data from it.
            parameters.Add("SubjectId", Subject.SubjectId);
            await NavigationService.NavigateAsync("ViewSubjectProgressPage", parameters);
            CanNavigate = true;
        }
        private async Task ParentGuideNavigationHandler()
        {
            try
            {
                CanNavigate = false;
                // A non-null ParentGuid is passed as the "Url" parameter to the guide page. A null
                // one pushes a popup that has only a decline button, so the user can just dismiss
                // it.
                if (Subject.ParentGuid != null)
                {
                    NavigationParameters parameters = new();
                    parameters.Add("Url", Subject.ParentGuid);
                    await NavigationService.NavigateAsync("ParentGuidePage", parameters);
                }
                else
                {

                    var popUp = new GeneralConfirmationPopup(
                                       "لا يوجد محتوي الان",
                                       Evvotix.Models.Enums.GeneralTextType.Default, confirmText: string.Empty, showConfirmtext: false, declineText: "غلق", showDeclinetext: true);
                    // The second argument turns off the popup's animation.
                    await PopupNavigation.Instance.PushAsync(popUp, false);

                }

                CanNavigate = true;
            }
            catch (Exception)
            {

            }
        }


    }
}
