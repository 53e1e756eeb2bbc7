/*
 * Backs a form where a teacher picks one of their subjects and sends a question with an address
 * and text. Every time the page appears, the teacher's subjects are fetched into SubjectList.
 * Choosing a subject writes its id into the shared AskEvvotixViewModel, which also holds the
 * address and text fields. Submitting validates that view model first, then sends it through the
 * parent/student service. Each outcome is reported in a popup whose confirm button re-runs the
 * matching command: refresh for loading, submit for sending, and back navigation after a
 * successful send.
 */
using System;
using System.Collections.ObjectModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Acr.UserDialogs;
using Evvotix.DTO;
using Rg.Plugins.Popup.Services;
using Evvotix.Views.PopUps;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces.Parent;
using Prism.Services.Dialogs;
using Evvotix.ViewModels.Data;
using System.Threading.Tasks;
using Evvotix.Services.Interfaces;
using Evvotix.Models;
using Evvotix.Services.Interfaces.Teacher;

namespace Evvotix.ViewModels.Teacher
{
    public class AskEvvotixTeacher : ViewModelBase
    {
        #region Fields 
        /// <summary>
        /// Used only to send the form in Submit, even though this is the teacher flow.
        /// </summary>
        private readonly IParentStudentService _parentService;
        /// <summary>
        /// Stored from the constructor; no method here reads it.
        /// </summary>
        private readonly Services.Interfaces.IBaseSubjectService<AvailableSubjectDTO> _subjectService;
        #endregion

        #region Constructor
        public AskEvvotixTeacher(INavigationService navigationService,
           IPageDialogService pageDialogService,
           IUserDialogs pageDialog,
           ISettingsService settingsService,
          IDialogService dialogService
          , ILoadingPageService lodingPageService
           , IParentStudentService parentService,
            ITeacherServices teacherServices,
            IBaseSubjectService<AvailableSubjectDTO> baseSubjectService
         ) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _teacherServices = teacherServices;
            _parentService = parentService;
            _subjectService = baseSubjectService;
            // The form model is created once and kept for the page's lifetime, so field values
            // survive reloads of the subject list.
            ViewModel = new AskEvvotixViewModel();
            SubjectChoiceCommand = new DelegateCommand<object>((item) => SubjectChoiceHandler(item));
            SubmitFormCommand = new DelegateCommand(async () => await SubmitFormHandler());
            NavigatebackCommand = new DelegateCommand(async () => await NavigatebackHandler());
            // RefreshCommand is enabled only while CanNavigate is true, and it is the retry action
            // in the load-error popup.
            RefreshCommand = new DelegateCommand(async () => await RefereshHandler()).ObservesCanExecute(() => CanNavigate);
        }

        #endregion

        #region Propertırs 
        /// <summary>
        /// Public with change notification although only this class reads it; GetSubjects calls
        /// through it.
        /// </summary>
        public ITeacherServices _teacherServices
        {
            get => teacherServices;
            set
            {
                if (object.Equals(teacherServices, value))
                {
                    return;
                }
                teacherServices = value;
                OnPropertyChanged(nameof(this._teacherServices));
            }
        }
        private ITeacherServices teacherServices;

        public ObservableCollection<Models.Subject> SubjectList
        {
            get => subjectList;
            set
            {
                if (object.Equals(SubjectList, value))
                {
                    return;
                }
                subjectList = value;
                base.RaisePropertyChanged("SubjectList");
            }
        }
        private ObservableCollection<Models.Subject> subjectList;

        public AskEvvotixViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (object.Equals(ViewModel, value))
                {
                    return;
                }
                viewModel = value;
                base.RaisePropertyChanged("ViewModel");
            }
        }
        private AskEvvotixViewModel viewModel;

        public DelegateCommand<object> SubjectChoiceCommand
        {
            get => subjectChoiceCommand;
            set
            {
                if (object.Equals(SubjectChoiceCommand, value))
                {
                    return;
                }
                subjectChoiceCommand = value;
                OnPropertyChanged(nameof(this.SubjectChoiceCommand));
            }
        }
        private DelegateCommand<object> subjectChoiceCommand;


        public DelegateCommand SubmitFormCommand
        {
            get => submitFormCommand;
            set
            {
                if (object.Equals(SubmitFormCommand, value))
                {
                    return;
                }
                submitFormCommand = value;
                OnPropertyChanged(nameof(this.SubmitFormCommand));
            }
        }
        private DelegateCommand submitFormCommand;

        /// <summary>
        /// Raises change notification, but no method here reads or writes it; the picked subject
        /// reaches the form only through SubjectChoiceCommand.
        /// </summary>
        public Subject SelectedSubject
        {
            get => selectedSubject;
            set
            {
                if (object.Equals(selectedSubject, value))
                {
                    return;
                }
                selectedSubject = value;
                base.RaisePropertyChanged("SelectedSubject");
            }
        }
        private Subject selectedSubject;

        public DelegateCommand NavigatebackCommand
        {
            get => navigatebackCommand; set
            {
                if (object.Equals(NavigatebackCommand, value))
                {
                    return;
                }
                navigatebackCommand = value;
                OnPropertyChanged(nameof(this.NavigatebackCommand));
            }
        }
        private DelegateCommand navigatebackCommand;

        #endregion

        #region Methode
        private async Task RefereshHandler()
        {
            await RunSafe(GetSubjects());
        }
        /// <summary>
        /// A null item is ignored; otherwise the item is cast to Subject and only its SubjectId is
        /// copied into the form model, which Submit later sends.
        /// </summary>
        private void SubjectChoiceHandler(object item)
        {
            if (item != null)
            {
                Subject subject = item as Subject;
                ViewModel.SubjectId.Value = subject.SubjectId;
            }
        }
        public override void Initialize(INavigationParameters parameters)
        {
        }
        /// <summary>
        /// Runs on every appearance, so returning to the page reloads the subjects; RunSafe wraps
        /// the load.
        /// </summary>
        public async override void OnAppearing()
        {
            await RunSafe(GetSubjects());
        }
        /// <summary>
        /// A list is shown only when Error is present and its code equals Success. A null Error, or
        /// a non-zero code, shows the same retry popup wired to RefreshCommand. In both of those
        /// cases the previous SubjectList is kept.
        /// </summary>
        private async Task GetSubjects()
        {
            // Passes the parameter's default value, so this call gets no cancellation source.
            var data = await _teacherServices.
                GetTeacherSubjectsList(default);
            if (data.Error != null && data.Error.ErrorCode == (int)ResponseOperation.Success)
            {

                // A new collection replaces the old one instead of being refilled, so the setter
                // raises SubjectList and the bound list redraws.
                SubjectList = new ObservableCollection<Subject>(data.SubjectList);
            }
            else if (
                data.Error == null)

            {

                // The false argument pushes the popup without animation.
                await PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(
maintext: "حدث خطأ .. يرجي المحاولة لاحقاً",
               generalTextType: GeneralTextType.Default,
confirmText: "اعادة المحاولة",
showConfirmtext: true,
confirmCommand: RefreshCommand,
                 okText: "حسناً"), false);
            }
            else if (data.Error.ErrorCode != 0)
            {
                await PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(maintext: "حدث خطأ .. يرجي المحاولة لاحقاً",
                                   generalTextType: GeneralTextType.Default,
                                  confirmText: "اعادة المحاولة",
                                 showConfirmtext: true,
                                 confirmCommand: RefreshCommand,
                                 okText: "حسناً"), false);
            }
        }

        /// <summary>
        /// Nothing is sent unless IsValidTeacher passes, and that also applies when the error
        /// popup's retry button triggers this command again.
        /// </summary>
        private async Task SubmitFormHandler()
        {
            bool isValid = ViewModel.IsValidTeacher();
            if (isValid)
            {
                await RunSafe(Submit());
            }
        }
        private async Task NavigatebackHandler()
        {
            await NavigationService.GoBackAsync();
        }
        /// <summary>
        /// The token comes from a fresh source that nothing here cancels. The third and sixth
        /// arguments are fixed at 0 and an empty string, and ViewModel and viewModel refer to the
        /// same backing field.
        /// </summary>
        private async Task Submit()
        {
            var cancelletionTokenSource = new System.Threading.CancellationTokenSource();
            Error error = await _parentService.AskEvvoTix(
               CurrentUser.UserId,
                ViewModel.Address.Value,
               0,
                viewModel.SubjectId.Value,
                ViewModel.Text.Value,
                string.Empty,
                cancelletionTokenSource.Token);

            // On success, the popup hides its confirm text, and its confirm command is
            // NavigatebackCommand, which returns to the previous page.
            if (error != null && error.ErrorCode == (int)ResponseOperation.Success)
            {

                await PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(
maintext: "شكرا .... تم الارسال",
                generalTextType: GeneralTextType.Default,

                              confirmText: "",
showConfirmtext: false,
confirmCommand: NavigatebackCommand,
                  okText: "حسناً"), false);

            }
            // A null result or a non-zero code shows a retry popup whose command is
            // SubmitFormCommand, so a retry validates and submits again. This check is separate
            // from the success check above.
            if (error == null || error.ErrorCode != 0)
            {
                await PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup(maintext: "حدث خطأ .. يرجي المحاولة لاحقاً",
                                    generalTextType: GeneralTextType.Default,
                                   confirmText: "اعادة المحاولة",
                                  showConfirmtext: true,
                                   confirmCommand: SubmitFormCommand,
                                  okText: "حسناً"), false);
            }
        }
        #endregion


    }
}
