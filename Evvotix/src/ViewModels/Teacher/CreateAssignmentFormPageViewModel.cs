/*
 * Backs a teacher's form for creating an assignment. It loads the teacher's subjects when the page
 * initializes, loads the classes for the chosen subject, lets the teacher mark target classes in a
 * dialog and attach one file, and then submits. Each choice is written into a field of Assignment
 * (SubjectId, SendTo, Attachement, AttachmentType), and SendAssigment reads those fields together
 * with the title, text and dates. Every command observes CanNavigate, and each handler sets it
 * false while it works, so the other commands stay disabled until it is set true again. Submission
 * stores the service reply in response, and CreateAssignment reads it to show either a retry popup
 * or a success popup followed by navigating back.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Extensions;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Data.TrackEvents;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.DTO;
using Evvotix.ViewModels.Data;
using Evvotix.Views.PopUps;
using Evvotix.DTO.Teacher;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Evvotix.ViewModels.Teacher
{
    public class CreateAssignmentFormPageViewModel : ViewModelBase
    {
        private readonly ITrackEventsServices _trackEventsServices;
        private ITeacherAssignmentService teacherAssignmentService;
        private ITeacherServices teacherServices;
        private DelegateCommand _onSelectedSubjectCommand;
        private DelegateCommand _createAssignmentCommand;
        private DelegateCommand _pickFileCommand;
        private DelegateCommand _onSelectedClassesCommand;
        private string _filePath;
        /// <summary>
        /// Starts as an empty instance rather than null, so bindings that read SelectedClass have
        /// an object before any class is chosen.
        /// </summary>
        private Listteacherclass _selectedClass = new Listteacherclass();
        private ObservableCollection<Listteacherclass> _ClassesList = new ObservableCollection<Listteacherclass>();
        private CreateAssigmentViewModel _Assignment;
        /// <summary>
        /// Starts empty; PickAndShow relies on an empty FileName meaning that no accepted file has
        /// been set.
        /// </summary>
        private string _FileName = string.Empty;
        private ObservableCollection<Subject> _subjectList;
        private Subject _selectedSubject;
        private bool _showNoClass;

        public ITeacherAssignmentService _teacherAssignmentService { get => teacherAssignmentService; set { if (Equals(teacherAssignmentService, value)) { return; } teacherAssignmentService = value; OnPropertyChanged(); } }

        private ITeacherServices _teacherServices { get => teacherServices; set { if (Equals(teacherServices, value)) { return; } teacherServices = value; OnPropertyChanged(); } }

        public DelegateCommand OnSelectedSubjectCommand { get => _onSelectedSubjectCommand; set { if (Equals(_onSelectedSubjectCommand, value)) { return; } _onSelectedSubjectCommand = value; OnPropertyChanged(); } }

        public DelegateCommand CreateAssignmentCommand { get => _createAssignmentCommand; set { if (Equals(_createAssignmentCommand, value)) { return; } _createAssignmentCommand = value; OnPropertyChanged(); } }

        public DelegateCommand PickFileCommand { get => _pickFileCommand; set { if (Equals(_pickFileCommand, value)) { return; } _pickFileCommand = value; OnPropertyChanged(); } }

        public DelegateCommand OnSelectClassesCommand { get => _onSelectedClassesCommand; set { if (Equals(_onSelectedClassesCommand, value)) { return; } _onSelectedClassesCommand = value; OnPropertyChanged(); } }

        public Listteacherclass SelectedClass
        {
            get => _selectedClass;
            set
            {
                if (Equals(_selectedClass, value))
                {
                    return;
                }

                _selectedClass = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The list is always replaced with a new collection rather than edited in place, so the
        /// setter raises a change notification for bindings each time a new set of classes is
        /// loaded.
        /// </summary>
        public ObservableCollection<Listteacherclass> ClassesList
        {
            get => _ClassesList;
            set
            {
                if (Equals(ClassesList, value))
                {
                    return;
                }

                SetProperty(ref _ClassesList, value);
            }
        }

        public CreateAssigmentViewModel Assignment
        {
            get => _Assignment;
            set
            {
                if (Equals(_Assignment, value))
                {
                    return;
                }

                SetProperty(ref _Assignment, value);
            }
        }

        public string FileName
        {
            get => _FileName;
            set
            {
                if (string.Equals(_FileName, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _FileName, value);
            }
        }

        public string FilePath { get => _filePath; set { if (string.Equals(_filePath, value, StringComparison.Ordinal)) { return; } _filePath = value; OnPropertyChanged(); } }

        public ObservableCollection<Subject> SubjectList
        {
            get => _subjectList;
            set
            {
                if (Equals(SubjectList, value))
                {
                    return;
                }

                SetProperty(ref _subjectList, value);
            }
        }

        public Subject SelectedSubject
        {
            get => _selectedSubject;
            set
            {
                if (Equals(_selectedSubject, value))
                {
                    return;
                }

                _selectedSubject = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set true only when the class lookup returns code 10033, and reset to false at the start
        /// of each subject selection.
        /// </summary>
        public bool ShowNoClass
        {
            get => _showNoClass;
            set
            {
                if (_showNoClass == value)
                {
                    return;
                }

                _showNoClass = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Filled by SendAssigment and read right after by CreateAssignment. If the service call
        /// throws, it is not reassigned and keeps whatever value it held before, which is null
        /// before the first reply.
        /// </summary>
        private AssignmentActivityDTO response;

        public CreateAssignmentFormPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            ITeacherAssignmentService teacherAssignmentService,
            ITeacherServices teacherServices,
            IDialogService dialogService,
            ILoadingPageService lodingPageService,
            ITrackEventsServices trackEventsServices) :
            base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _trackEventsServices = trackEventsServices;
            _teacherAssignmentService = teacherAssignmentService;
            _teacherServices = teacherServices;

            // Created here so that the handlers can write subject, classes and attachment into its
            // fields before any submission.
            Assignment = new CreateAssigmentViewModel();

            // ObservesCanExecute re-evaluates CanNavigate whenever it changes, so setting it false
            // in any handler disables this command and every other command built the same way.
            CreateAssignmentCommand = new DelegateCommand(async () => { await CreateAssignmentHandler(); })
                .ObservesCanExecute(() => CanNavigate);

            OnSelectedSubjectCommand = new DelegateCommand(async () => { await SelectedSubjectHandler(); })
                .ObservesCanExecute(() => CanNavigate);

            OnSelectClassesCommand = new DelegateCommand(OnSelectedClassesHandler)
                .ObservesCanExecute(() => CanNavigate);

            PickFileCommand = new DelegateCommand(async () => { await PickAndShow(); })
                .ObservesCanExecute(() => CanNavigate);

            // Runs the same submission as CreateAssignmentCommand. It is handed to the error popup
            // as its retry action.
            RefreshCommand = new DelegateCommand(async () => { await CreateAssignmentHandler(); })
                .ObservesCanExecute(() => CanNavigate);
        }

        private async Task SelectedSubjectHandler()
        {
            // A null selection, for example when the picker is cleared, does nothing and leaves
            // the current classes and SubjectId in place.
            if (SelectedSubject != null)
            {
                CanNavigate = false;
                ShowNoClass = false;
                // Stores the subject on the form before the classes are fetched, so SubjectId is
                // set even if the class lookup fails.
                Assignment.SubjectId.Value = SelectedSubject.SubjectId;
                // RunSafe wraps the call, so a failed class lookup does not escape this handler,
                // and CanNavigate is still set back to true.
                await RunSafe(TeacherClassesBySubjectId());
                CanNavigate = true;
            }
        }

        private void OnSelectedClassesHandler()
        {
            CanNavigate = false;
            // Passes the same ClassesList instance that the callback later reads IsSelected flags
            // from.
            var patameter = new DialogParameters
            {
                { "ClassList", ClassesList }
            };
            _dialogService.ShowDialog("NewClassesDialog", patameter, CloseDialogClassesCallback);
            // Runs as soon as ShowDialog returns, so the commands are enabled again without
            // waiting for the dialog callback.
            CanNavigate = true;
        }

        private void CloseDialogClassesCallback(IDialogResult dialogResult)
        {
            // A result with no parameters, or an empty or missing class list, leaves SendTo
            // unchanged.
            if (dialogResult.Parameters == null)
            {
                return;
            }

            if (ClassesList == null)
            {
                return;
            }

            if (ClassesList.Count == 0)
            {
                return;
            }

            // Builds SendTo from the selected class ids joined by semicolons. For example, classes
            // 4 and 9 selected with class 7 unselected gives "4;9".
            var selectedRows = ClassesList.Where(c => c.IsSelected)
                .Select(s => s.ClassId).ToList();
            Assignment.SendTo.Value = string.Join(";", selectedRows);
        }

        private async Task<FileResult> PickAndShow()
        {
            try
            {
                CanNavigate = false;
                FilePickerFileType customFileType;
                // The allowed types are given per platform: iOS takes uniform type identifiers and
                // Android takes MIME types.
                customFileType = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    {
                        DevicePlatform.iOS, new[] { "public.png",
                            "public.jpeg",
                            "com.adobe.pdf",
                            "public.image",
                            "com.microsoft.word.doc",
                            "org.openxmlformats.wordprocessingml.document"
                        }
                    },
                    {
                        DevicePlatform.Android, new[] {
                            "image/png",
                            "image/jpeg",
                            "image/jpg",
                            "application/pdf",
                            "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                            "com.microsoft.word.doc",
                            "org.openxmlformats.wordprocessingml.document"}
                    }
                });

                // Xamarin.Essentials returns null when the user cancels, so that case skips all
                // checks below and returns null.
                var result = await FilePicker.PickAsync(new PickOptions
                {
                    PickerTitle = "اختر الملف",
                    FileTypes = customFileType
                });

                if (result != null)
                {
                    // The first filter checks the name suffix ignoring case, so "scan.PDF" passes.
                    // Names without one of these endings are dropped with no message.
                    if (result.FileName.EndsWith("jpg", StringComparison.OrdinalIgnoreCase)
                        || result.FileName.EndsWith("png", StringComparison.OrdinalIgnoreCase)
                        || result.FileName.EndsWith("jpeg", StringComparison.OrdinalIgnoreCase)
                        || result.FileName.EndsWith("pdf", StringComparison.OrdinalIgnoreCase)
                        || result.FileName.EndsWith("doc", StringComparison.OrdinalIgnoreCase)
                        || result.FileName.EndsWith("docx", StringComparison.OrdinalIgnoreCase))
                    {
                        // The whole file is read into memory and encoded as Base64 before its size
                        // is checked.
                        var stream = await result.OpenReadAsync();
                        string base64String = Convert.ToBase64String(
                            PickFileExtension.ConvertToStream(stream));

                        // The byte length from GetOriginalLengthInBytes is converted to megabytes
                        // and compared with 3. For example, 2,621,440 bytes gives 2.5 and is
                        // accepted, while 3,670,016 bytes gives 3.5 and shows the size alert.
                        if (PickFileExtension.GetOriginalLengthInBytes(base64String) / 1024.0 / 1024.0 <= 3)
                        {
                            char[] delimiterChars = { '.' };
                            // Only the text after the last dot counts as the extension. For
                            // example, "report.final.pdf" splits into three parts and yields
                            // "pdf".
                            string[] extantion = result.FileName.Split(delimiterChars);
                            foreach (var type in new[] { "jpeg", "jpg", "png", "pdf", "doc", "docx" })
                            {
                                // Only an all-lowercase or all-uppercase extension matches here.
                                // "photo.Jpg" passes the suffix check above, but it matches
                                // nothing in this loop, so no field is set.
                                if (extantion.LastOrDefault() == type || extantion.LastOrDefault() == type.ToUpper())
                                {
                                    FilePath = result.FullPath;
                                    FileName = result.FileName;
                                    // The type is stored as it appears in the file name, without
                                    // the dot and with its original case, such as "JPG" or "pdf".
                                    Assignment.AttachmentType.Value = extantion.LastOrDefault();
                                    Assignment.Attachement.Value = base64String;
                                }
                            }

                            // FileName is still empty when the loop matched no extension, and then
                            // an alert is shown instead of attaching the file.
                            if (string.IsNullOrEmpty(FileName))
                            {
                                await DialogService.DisplayAlertAsync("", "غير مسموح بإضافة صيغة هذا الملف", "حسناً");
                                CanNavigate = true;
                            }
                        }
                        else
                        {
                            await DialogService.DisplayAlertAsync("", "غير مسموح بإضافة ملف اكبر من 3 ميجا", "حسناً");
                            CanNavigate = true;
                        }
                    }
                }
                // Reached on every path that does not throw, including cancel and rejected files,
                // so the commands are enabled again.
                CanNavigate = true;
                return result;
            }
            catch (Exception)
            {
                // The user canceled or something went wrong
                CanNavigate = true;
                // Any failure in picking, reading or encoding ends here, and the caller gets null
                // just as it does on cancel.
                return null;
            }
        }

        private async Task CreateAssignmentHandler()
        {
            CanNavigate = false;
            // An invalid form submits nothing and shows nothing from this method. The commands are
            // simply enabled again.
            if (Assignment.IsValid())
            {
                await CreateAssignment();
            }
            CanNavigate = true;
        }

        private async Task CreateAssignment()
        {
            await RunSafe(SendAssigment());
            // A missing reply or a reply with no Error object is treated as a failure and shows a
            // popup whose confirm button runs RefreshCommand to submit again.
            if (response == null || response.Error == null)
            {
                var errorPopup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً",
                    confirmText: "اعادة المحاولة", showConfirmtext: true,
                    okText: "حسناً",
                    confirmCommand: RefreshCommand);
                await PopupNavigation.Instance.PushAsync(errorPopup, false);
            }
            else
            {
                // Only code 0 counts as success. Any other non-null code falls through without a
                // popup or navigation.
                if (response.Error.ErrorCode == 0)
                {
                    TrackTeacherCreatAssignment();
                    KochavaServicesManager.Current.LogEvent("Create_Assignment");
                    var popup = new GeneralConfirmationPopup("تم إرسال واجب دراسي",
                        okText: "حسناً");
                    await PopupNavigation.Instance.PushAsync(popup, false);
                    // Navigation back waits until the user closes the success popup.
                    await popup.PopupClosedTask;
                    await NavigationService.GoBackAsync();
                }
            }
        }

        private async Task SendAssigment()
        {
            try
            {
                CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
                // Both dates are sent as month/day/year text with the invariant culture, so day 5
                // of month 3 becomes "03/05/" followed by the four-digit year, whatever the device
                // locale is.
                response =
                    await _teacherAssignmentService.CreateAssignmentService(Assignment.Title.Value,
                        Assignment.Text.Value, Assignment.SendTo.Value,
                        Assignment.StartDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), Assignment.EndDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                        Assignment.Attachement.Value, Assignment.AttachmentType.Value, Assignment.SubjectId.Value, cancellationTokenSource.Token);
            }
            catch (Exception)
            {
            }
        }

        private void TrackTeacherCreatAssignment()
        {
            // Records the event under the signed-in user's id from CurrentUser.
            _trackEventsServices.TrackTeacherCreatAssignment(CurrentUser.UserId);
        }

        private async Task TeacherClassesBySubjectId()
        {
            // This method has no try block of its own. Its only caller runs it through RunSafe.
            var TeacherClass = await _teacherServices.GetTeacherSubjectClassesList(SelectedSubject.SubjectId);
            if (TeacherClass.Error.ErrorCode == 0)
            {
                // An empty list with success clears ClassesList and SendTo, so classes from an
                // earlier subject are not kept.
                if (TeacherClass.ListTeacherClass.Count == 0)
                {
                    ClassesList = new ObservableCollection<Listteacherclass>();
                    Assignment.SendTo.Value = string.Empty;
                    return;
                }
                ClassesList = new ObservableCollection<Listteacherclass>(TeacherClass.ListTeacherClass);
            }
            // Get Error class not Exist
            if (TeacherClass.Error.ErrorCode == 10033)
            {
                ShowNoClass = true;
                ClassesList = new ObservableCollection<Listteacherclass>();
            }
        }

        private async Task GetTeacherClasses()
        {
            try
            {
                CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
                var classes = await _teacherServices.GetTeacherClassesList(cancellationTokenSource.Token);
                if (classes.Error.ErrorCode == 0)
                {
                    ClassesList = new ObservableCollection<Listteacherclass>(classes.ListTeacherClass);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The method is async void because it overrides a void method. RunSafe wraps the call, so
        /// a failure in the first load does not escape this method.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            await RunSafe(FirstApiCall());
        }

        private async Task FirstApiCall()
        {
            var subjectList = await _teacherServices.GetTeacherSubjectsList();
            // A reply without an Error object returns early, and SubjectList then keeps its
            // previous value, which is null on first load.
            if (subjectList.Error is null) return;
            if (subjectList.Error.ErrorCode == 0)
            {
                // SubjectList is filled only on code 0. Other codes leave the subject picker
                // without items.
                SubjectList = new ObservableCollection<Subject>(subjectList.SubjectList);
            }
        }
    }
}
