/*
 * Drives the edit form for an existing teacher class. It takes the class from navigation
 * parameters, fills the base class's form fields and sends the edited values to the teacher
 * service when the update command runs. Initialize loads subjects first, then copies the passed
 * class into the form and sets Position to that class's subject index. The update validates the
 * form, calls the service and acts on the Error result held in editClassResponse: on code 0 it
 * updates CurrentClass and goes back, and on other outcomes it shows a retry popup. CanNavigate is
 * false for the whole update.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO.Teacher;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;

namespace Evvotix.ViewModels.Teacher
{
    public class TeacherEditClassesFormPagePageViewModel : BaseClassFormPage
    {
        /// <summary>
        /// Held here for the TeacherEditClass call in UpdateCurrentClass; the same instance is also
        /// given to the base constructor.
        /// </summary>
        private readonly ITeacherServices _teacherServices;

        public TeacherEditClassesFormPagePageViewModel(INavigationService navigationService,
                                                        IPageDialogService pageDialogService,
                                                        IUserDialogs userDialogs,
                                                        ISettingsService settingsService,
                                                        ITeacherServices teacherServices,
                                                        IDialogService dialogService,
                                                        ILoadingPageService lodingPageService,
                                                        ITrackEventsServices trackEventsServices)
                                                        : base(navigationService,
                                                            pageDialogService,
                                                            userDialogs,
                                                            settingsService,
                                                            teacherServices,
                                                            dialogService,
                                                            lodingPageService,
                                                            trackEventsServices)
        {
            _teacherServices = teacherServices;

            // The command has no can-execute guard of its own; UpdateHandler sets CanNavigate
            // around the work instead.
            UpdateCommand = new DelegateCommand(async () =>
            {
                await UpdateHandler();
            });
        }

        private async Task UpdateHandler()
        {
            // CanNavigate stays false until UpdateClassHandler returns. On success that includes
            // waiting for the popup to close and for the back navigation. Invalid input skips
            // straight to resetting it.
            CanNavigate = false;
            if (ViewModel.IsValid())
            {
                await UpdateClassHandler();
            }
            CanNavigate = true;
        }

        private async Task UpdateClassHandler()
        {
            // RunSafe wraps the call, and the result comes back only through the editClassResponse
            // field, which UpdateCurrentClass sets.
            await RunSafe(UpdateCurrentClass());
            // Null means no response was stored, for example when the service call threw on a
            // first attempt. The same retry popup as for code -1 is shown, and nothing after it
            // runs.
            if (editClassResponse is null)
            {
                var _fiailurePopUp = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً",
                                                              GeneralTextType.Default,
                                                              declineText: "اعادة المحاولة",
                                                              showDeclinetext: true,
                                                              declineCommand: RefreshCommand,
                                                              okText: "حسناً");
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(_fiailurePopUp, animate: false);
                return;
            }
            // Code 0 copies the entered name and description into CurrentClass and shows a success
            // popup. It then awaits PopupClosedTask, so the back navigation starts only after the
            // user dismisses the popup.
            if (editClassResponse.ErrorCode == 0)
            {
                CurrentClass.ClassName = ViewModel.ClassName.Value;
                CurrentClass.Description = ViewModel.ClassDescription.Value;
                var _successPopUp = new GeneralConfirmationPopup("تم تعديل بيانات الفصل بنجاح",
                                                                 GeneralTextType.Default,
                                                                 declineText: string.Empty,
                                                                 showDeclinetext: false,
                                                                 declineCommand: null,
                                                                 okText: "حسناً");
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(_successPopUp, animate: false);
                await _successPopUp.PopupClosedTask;
                await NavigationService.GoBackAsync();
            }
            // Code -1 shows the retry popup, whose decline button runs RefreshCommand. Any other
            // non-zero code shows nothing and leaves the user on the form.
            if (editClassResponse.ErrorCode == -1)
            {
                var _fiailurePopUp = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً",
                                                              GeneralTextType.Default,
                                                              declineText: "اعادة المحاولة",
                                                              showDeclinetext: true,
                                                              declineCommand: RefreshCommand,
                                                              okText: "حسناً");
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(_fiailurePopUp, animate: false);
            }
        }

        /// <summary>
        /// Any exception is caught and discarded, which leaves editClassResponse as it was before
        /// the call. The cancellation source is local and is never cancelled, so its token never
        /// stops the request.
        /// </summary>
        private async Task UpdateCurrentClass()
        {
            try
            {
                var cts = new System.Threading.CancellationTokenSource();
                editClassResponse = await _teacherServices.TeacherEditClass(CurrentClass.ClassId,
                                                                            ViewModel.ClassName.Value,
                                                                            ViewModel.SubjectId.Value,
                                                                            ViewModel.ClassDescription.Value,
                                                                            cts.Token);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Copies a class into the form fields and selects its subject. Position is the index in
        /// Subjects of the first subject whose SubjectId matches. With no match, FirstOrDefault
        /// gives null and IndexOf gives -1 when Subjects holds no null. Example: subjects with ids
        /// 4, 9 and 11 and a class with subject 9 give Position 1.
        /// </summary>
        private void ApplyEditFlow(Listteacherclass editedClass)
        {
            ViewModel.ClassName.Value = editedClass.ClassName;
            ViewModel.ClassDescription.Value = editedClass.Description;
            ViewModel.SubjectId.Value = editedClass.SubjectId;
            Position = Subjects.IndexOf(Subjects.Where(s => s.SubjectId == editedClass.SubjectId).FirstOrDefault());
        }

        /// <summary>
        /// async void, so Prism does not await it. The subject load is awaited first, so the
        /// Subjects lookup in ApplyEditFlow runs after it. Without the navigation key, no class is
        /// applied and CurrentClass is not assigned here.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            await RunSafe(GetSubjectList());
            if (parameters.ContainsKey("ClassObjectFromClassDetailsPage"))
            {
                CurrentClass = parameters.GetValue<Listteacherclass>("ClassObjectFromClassDetailsPage");
                ApplyEditFlow(CurrentClass);
            }
        }

        private DelegateCommand _updateCommand;
        /// <summary>
        /// Latest TeacherEditClass result; UpdateCurrentClass writes it and UpdateClassHandler
        /// reads it.
        /// </summary>
        private Error editClassResponse;

        public DelegateCommand UpdateCommand
        {
            get { return _updateCommand; }
            set
            {
                if (Equals(_updateCommand, value)) return;
                _updateCommand = value;
                OnPropertyChanged(nameof(UpdateCommand));
            }
        }

        /// <summary>
        /// -1 is the starting value. ApplyEditFlow also yields -1 when the class's subject is not
        /// in Subjects.
        /// </summary>
        private int position = -1;
        public int Position
        {
            get { return position; }
            set
            {
                if (position == value)
                    return;
                position = value;
                RaisePropertyChanged(nameof(Position));
            }
        }
    }
}
