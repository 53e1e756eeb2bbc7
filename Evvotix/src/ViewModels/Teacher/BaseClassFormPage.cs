/*
 * View model for a teacher's create-class form. It loads the subject list from the teacher
 * service, and a picked subject's id goes into the form's SubjectId field. On submit it sends the
 * class name, subject id and description, with the stored user id, to the service. The response's
 * error code decides between a success popup, which shows a copyable class code and then navigates
 * back, and message popups. Loading failures show popups whose retry buttons rerun the loading
 * commands.
 */
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.ViewModels.Data;
using Evvotix.Views.PopUps;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.DTO.Teacher;
using Xamarin.Forms;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Services;
using Evvotix.Services;
using Xamarin.Essentials;

namespace Evvotix.ViewModels.Teacher
{
    public class BaseClassFormPage : ViewModelBase
    {
        #region Variables
        /// <summary>
        /// Supplies both the subject list and the class insert call.
        /// </summary>
        private readonly ITeacherServices _teacherServices;
        /// <summary>
        /// Used only to record a successful class creation.
        /// </summary>
        private readonly ITrackEventsServices _trackEventsServices;
        #endregion
        #region Properties
        /// <summary>
        /// The class returned by the last successful insert; CopyClipboardCommand copies its
        /// ClassId.
        /// </summary>
        private Listteacherclass currentClass;
        public Listteacherclass CurrentClass
        {
            get => currentClass;
            set
            {
                if (Equals(currentClass, value)) return;
                currentClass = value;
                RaisePropertyChanged(nameof(CurrentClass));
            }
        }

        /// <summary>
        /// Form fields (ClassName, SubjectId, ClassDescription) whose Value properties are sent on
        /// submit; IsValid gates the submit.
        /// </summary>
        private CreateClassesViewModel viewModel;
        public CreateClassesViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value)) return;
                viewModel = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand<Subject> _onSubjectSelectedCommmand;
        public DelegateCommand<Subject> OnSubjectSelectedCommmand
        {
            get => _onSubjectSelectedCommmand;
            set
            {
                if (Equals(OnSubjectSelectedCommmand, value))
                {
                    return;
                }

                _onSubjectSelectedCommmand = value;
                OnPropertyChanged();
            }
        }
        private DelegateCommand _refereshIntializeCommand;
        public DelegateCommand RefereshIntializeCommand
        {
            get => _refereshIntializeCommand;
            set
            {
                if (Equals(_refereshIntializeCommand, value))
                {
                    return;
                }

                _refereshIntializeCommand = value;
                OnPropertyChanged();
            }
        }
        private DelegateCommand _onCreateNewClassCommand;
        public DelegateCommand OnCreateNewClassCommand
        {
            get => _onCreateNewClassCommand;
            set
            {
                if (Equals(_onCreateNewClassCommand, value))
                {
                    return;
                }

                _onCreateNewClassCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand _copyClipboardCommand;
        public DelegateCommand CopyClipboardCommand
        {
            get => _copyClipboardCommand;
            set
            {
                if (Equals(_copyClipboardCommand, value))
                {
                    return;
                }

                _copyClipboardCommand = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Bound subject list; GetSubjectList replaces the whole collection rather than adding to
        /// it.
        /// </summary>
        private ObservableCollection<Subject> _subjects = new ObservableCollection<Subject>();
        public ObservableCollection<Subject> Subjects
        {
            get => _subjects;
            set
            {
                if (Equals(Subjects, value))
                    return;
                SetProperty(ref _subjects, value);
            }
        }
        private Subject _SelectedSubject;
        public Subject SelectedSubject
        {
            get { return _SelectedSubject; }
            set
            {
                if (Equals(_SelectedSubject, value))
                    return;
                SetProperty(ref _SelectedSubject, value);
            }
        }
        /// <summary>
        /// Result of the last insert call; CreateNewClassHandler reads it after CreateNewClass
        /// returns.
        /// </summary>
        private TeacherClassDTO ClassResponse { get; set; }

        /// <summary>
        /// Colour for the class code text in the success popup.
        /// </summary>
        private Color _infoColor;
        public Color infoColor
        {
            get { return _infoColor; }
            set
            {
                if (_infoColor == value)
                    return;
                _infoColor = value;
                OnPropertyChanged();
            }
        }
        #endregion
        #region Constructors
        public BaseClassFormPage(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            Acr.UserDialogs.IUserDialogs userDialogs,
            ISettingsService settingsService,
            ITeacherServices teacherServices,
            Prism.Services.Dialogs.IDialogService dialogService,
            ILoadingPageService lodingPageService,
        ITrackEventsServices trackEventsServices) : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _teacherServices = teacherServices;
            _trackEventsServices = trackEventsServices;
            ViewModel = new CreateClassesViewModel();
            // Picking a subject and submitting are enabled only while CanNavigate is true, so
            // clearing it during a submit blocks both.
            OnSubjectSelectedCommmand = new DelegateCommand<Subject>((item) => OnSubjectSelectedHandler(item))
                .ObservesCanExecute(() => CanNavigate);
            OnCreateNewClassCommand = new DelegateCommand(async () => await OnCreateNewClassHandler())
                .ObservesCanExecute(() => CanNavigate);

            // Not tied to CanNavigate, so copying still works while the success popup is open
            // during a submit.
            CopyClipboardCommand = new DelegateCommand(async () => await CopyClassCode());
            // Looks up the app-level infoColor resource once, at construction.
            Application.Current.Resources.TryGetValue("infoColor", out var infoColorr);
            infoColor = (Color)infoColorr;
            // Reloads subjects. The error popups' retry button is wired to this command.
            RefreshCommand = new DelegateCommand(async () => await RefereshHandler())
             .ObservesCanExecute(() => CanNavigate);
            // Pops any open popup before reloading, and reopens a retry popup bound to itself
            // while the list stays empty.
            RefereshIntializeCommand = new DelegateCommand(async () => await ReferesIntializehHandler());

        }
        #endregion
        #region Methods
        /// <summary>
        /// Does nothing until an insert has set CurrentClass. Otherwise it copies the numeric
        /// ClassId as text and shows a toast.
        /// </summary>
        private async Task CopyClassCode()
        {

            if (CurrentClass != null)
            {
                await Clipboard.SetTextAsync(CurrentClass.ClassId.ToString());
                PageDialog.Toast("تم نسخ كود الفصل", null);
            }
        }
        /// <summary>
        /// A null selection is ignored, so the form's SubjectId keeps the last picked value.
        /// </summary>
        protected void OnSubjectSelectedHandler(Subject item)
        {
            if (item == null)
                return;
            SelectedSubject = item;
            ViewModel.SubjectId.Value = item.SubjectId;
        }
        /// <summary>
        /// Clears CanNavigate for the whole validate-and-submit sequence so the commands observing
        /// it cannot start a second submit. An invalid form skips the request and just re-enables
        /// them.
        /// </summary>
        private async Task OnCreateNewClassHandler()
        {
            CanNavigate = false;
            if (ViewModel.IsValid())
            {
                await CreateNewClassHandler();
            }

            CanNavigate = true;
        }

        /// <summary>
        /// Chooses the popup from ClassResponse. A missing response or missing Error object counts
        /// as a generic failure with a retry bound to RefreshCommand.
        /// </summary>
        private async Task CreateNewClassHandler()
        {
            await RunSafe(CreateNewClass());
            if (ClassResponse == null || ClassResponse.Error == null)
            {
                var popUp = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default,
                    string.Empty, false, "اعادة المحاولة", true,
                    null, RefreshCommand, null, null, "حسناً");
                await PopupNavigation.Instance.PushAsync(popUp, false);
                return;
            }

            // Error code 0 is success. It tracks the event, stores the first returned class and
            // shows its code, then waits for the user to close the popup before going back.
            if (ClassResponse.Error.ErrorCode == 0)
            {
                _trackEventsServices.TrackTeacherCreatClass(ViewModel.ClassName.Value, SettingsService.UserIdSetting, ViewModel.ClassDescription.Value);
                // An empty list on success leaves CurrentClass null, and the popup shows "0" as
                // the code.
                CurrentClass = ClassResponse.ListTeacherClass.Count > 0 ? ClassResponse.ListTeacherClass[0] : null;
                var popUp = new SuccessConfirmationPopup("تم انشاء الفصل", null, null, Color.Black, "كود: ",
                    null, Color.Black, ClassResponse.ListTeacherClass.Count>0? ClassResponse.ListTeacherClass[0].ClassId.ToString(): "0", infoColor, 
                    copyCommand: CopyClipboardCommand);
                await PopupNavigation.Instance.PushAsync(popUp, false);
                // Awaiting the close task keeps GoBackAsync from running while the popup is still
                // showing.
                await popUp.PopupClosedTask;
                await NavigationService.GoBackAsync();
                popUp = null;
            }
            // The checks are separate ifs, but ErrorCode holds one value, so at most one of them
            // runs. An unlisted code shows no popup.
            if (ClassResponse.Error.ErrorCode == 10031)
            {
                var popUp = new GeneralConfirmationPopup("عفوا ... الفصل موجود بالفعل", GeneralTextType.Default,
                    string.Empty, false, string.Empty, false,
                    null, null, null, null, "حسناً");
                await PopupNavigation.Instance.PushAsync(popUp, false);
            }
            // Shows a fixed message popup with no retry command, like the 10031 case.
            if (ClassResponse.Error.ErrorCode == 10034)
            {
                var popUp = new GeneralConfirmationPopup("عفوا ... الفصل بهذا الإسم غير مفعل ولكن موجود بالفعل", GeneralTextType.Default,
                    string.Empty, false, string.Empty, false,
                    null, null, null, null, "حسناً");
                await PopupNavigation.Instance.PushAsync(popUp, false);
            }
            // -1 gets the same generic retry popup as a missing response.
            if (ClassResponse.Error.ErrorCode == -1)
            {
                var popUp = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default,
                    string.Empty, false, "اعادة المحاولة", true,
                    null, RefreshCommand, null, null, "حسناً");
                await PopupNavigation.Instance.PushAsync(popUp, false);
            }
        }
        /// <summary>
        /// Any exception is swallowed here, so after a failed call ClassResponse keeps its previous
        /// value (null if none was ever set). The caller only inspects that property.
        /// </summary>
        private async Task CreateNewClass()
        {

            try
            {
                using (var cts = new CancellationTokenSource())
                {
                    ClassResponse = await _teacherServices.TeacherInsertClass(SettingsService.UserIdSetting, ViewModel.ClassName.Value, ViewModel.SubjectId.Value, ViewModel.ClassDescription.Value, cts.Token);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A missing Error object and any nonzero code both show the generic retry popup. Only code
        /// 0 replaces Subjects with the returned SubjectList.
        /// </summary>
        protected async Task GetSubjectList()
        {
            try
            {
                using (var cts = new CancellationTokenSource())
                {
                    var response = await _teacherServices.GetSubjectsListAlternative(cts.Token);

                    if (response.Error == null)
                    {
                        var popUp = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default,
                        string.Empty, false, "اعادة المحاولة", true,
                        null, RefreshCommand, null, null, "حسناً");
                        await PopupNavigation.Instance.PushAsync(popUp, false);
                    }
                    else if (response.Error.ErrorCode == 0)
                    {
                        // Builds a new collection and assigns it through the setter, so bindings
                        // see one property change instead of per-item adds.
                        Subjects = new ObservableCollection<Subject>(response.SubjectList);
                    }
                    else if (response.Error.ErrorCode != 0)
                    {
                        var popUp = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default,
                        string.Empty, false, "اعادة المحاولة", true,
                        null, RefreshCommand, null, null, "حسناً");
                        await PopupNavigation.Instance.PushAsync(popUp, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Plain reload used by retry buttons; unlike ReferesIntializehHandler it neither pops a
        /// popup nor checks for an empty list.
        /// </summary>
        private async Task RefereshHandler()
        {
            await RunSafe(GetSubjectList());
        }

        /// <summary>
        /// Closes the top popup first, so a retry tapped from one of these popups dismisses it
        /// before reloading.
        /// </summary>
        public async Task ReferesIntializehHandler()
        {
            if(PopupNavigation.Instance.PopupStack.Count>0)
            await PopupNavigation.Instance.PopAsync();
            await RunSafe(GetSubjectList());

            // An empty or null list after loading counts as failure. The new popup's retry reruns
            // this handler, repeating until subjects arrive or the user dismisses it.
            if (Subjects == null || Subjects.Count == 0)
            {
                var popUp = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default,
                        string.Empty, false, "اعادة المحاولة", true,
                        null, RefereshIntializeCommand, null, null, "حسناً");
                await PopupNavigation.Instance.PushAsync(popUp, false);

                return;
            }
        }

        #endregion
    }
}
