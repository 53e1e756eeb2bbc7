/*
 * Drives the teacher's create-assignment page. On appearing it loads the teacher's classes into
 * ClassesList. A dialog lets the teacher tick classes, and their ids become Assignment.SendTo. A
 * file picker reads an allowed file of at most 2 MB into Assignment as base64, along with its
 * extension. The create command checks the title, description and recipients, then posts
 * Assignment and navigates back. All three commands observe CanNavigate, so each handler clears it
 * while working and sets it again to re-enable the buttons.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.StudyClasses;
using Evvotix.Services.Interfaces.Teacher;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
    public class CreateAssignmentPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved through Xamarin DependencyService rather than injected, so it may be null;
        /// TrackTeacherCreatAssignment tolerates that.
        /// </summary>
        private readonly IFirebaseAnalyticsService eventTracker;
        DelegateCommand createAssignmentCommand;
        DelegateCommand pickFileCommand;
        DelegateCommand onSelectClassesCommand;
        ITeacherAssignmentService teacherAssignmentService;
        ITeacherServices teacherServices;
        /// <summary>
        /// Backing field for FilePath, set only when a picked file passes both the size and the
        /// extension checks.
        /// </summary>
        string filepath;
        /// <summary>
        /// Ids of the classes ticked in the classes dialog; rebuilt each time the dialog closes and
        /// joined into Assignment.SendTo.
        /// </summary>
        List<int> _SelectedClasses;

        public DelegateCommand CreateAssignmentCommand
        {
            get => createAssignmentCommand;
            set
            {
                if (Equals(createAssignmentCommand, value)) return;
                createAssignmentCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand PickFileCommand
        {
            get => pickFileCommand;
            set
            {
                if (Equals(pickFileCommand, value)) return;
                pickFileCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand OnSelectClassesCommand
        {
            get => onSelectClassesCommand;
            set
            {
                if (Equals(onSelectClassesCommand, value)) return;
                onSelectClassesCommand = value;
                OnPropertyChanged();
            }
        }

        public ITeacherAssignmentService _teacherAssignmentService
        {
            get => teacherAssignmentService;
            set
            {
                if (Equals(teacherAssignmentService, value)) return;
                teacherAssignmentService = value;
                OnPropertyChanged();
            }
        }

        private ITeacherServices _teacherServices
        {
            get => teacherServices;
            set
            {
                if (Equals(teacherServices, value)) return;
                teacherServices = value;
                OnPropertyChanged();
            }
        }

        
        /// <summary>
        /// Starts empty and stays empty until a pick is accepted; PickAndShow tests for empty to
        /// decide whether to show the unsupported-format alert.
        /// </summary>
        public string FileName {
            get => _FileName;
            set
            {
                if (string.Equals(_FileName, value, StringComparison.Ordinal)) return;
                SetProperty(ref _FileName, value);
            }
        }
        public string FilePath
        {
            get => filepath;
            set
            {
                if (string.Equals(filepath, value, StringComparison.Ordinal)) return;
                filepath = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// One mutable DTO filled in piece by piece: the page binds title and description, the
        /// dialog callback sets SendTo, the picker sets the attachment fields, and SendAssigment
        /// sets TeacheId just before posting.
        /// </summary>
        public CreateAssignmentActivityDTO Assignment
        {
            get => _Assignment;
            set
            {
                if (Equals(_Assignment, value)) return;
                SetProperty(ref _Assignment, value);
            }
        }

        /// <summary>
        /// Replaced wholesale by GetTeacherClasses; its items' IsSelected flags are what the
        /// classes dialog works on and what the dialog callback reads back.
        /// </summary>
        public ObservableCollection<Evvotix.DTO.Teacher.Listteacherclass> ClassesList
        {
            get => _ClassesList;
            set
            {
                if (Equals(ClassesList, value)) return;
                SetProperty(ref _ClassesList, value);
            }
        }

        /// <summary>
        /// Holds the ClassesList items whose ids are in SelectedClassesid, in ClassesList order.
        /// </summary>
        public ObservableCollection<Evvotix.DTO.Teacher.Listteacherclass> SelectedClassesList
        {
            get => _SelectedClassesList;
            set
            {
                if (Equals(SelectedClassesList, value)) return;
                SetProperty(ref _SelectedClassesList, value);
            }
        }
        public List<int> SelectedClassesid
        {
            get => _SelectedClasses;
            set
            {
                if (Equals(SelectedClassesid, value)) return;
                SetProperty(ref _SelectedClasses, value);
            }
        }
        string _FileName = string.Empty;
        CreateAssignmentActivityDTO _Assignment = new CreateAssignmentActivityDTO();
        ObservableCollection<Listteacherclass> _ClassesList = new ObservableCollection<Listteacherclass>();
        ObservableCollection<Listteacherclass> _SelectedClassesList = new ObservableCollection<Listteacherclass>();

        public CreateAssignmentPageViewModel(INavigationService navigationService,
           IPageDialogService pageDialogService,
           IUserDialogs userDialogs,
           ISettingsService settingsService,
           ITeacherAssignmentService teacherAssignmentService,
           ITeacherServices teacherServices,
           IDialogService dialogService,
           ILoadingPageService lodingPageService
           ) 
            : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();
            _teacherAssignmentService = teacherAssignmentService;
            _teacherServices = teacherServices;
            // ObservesCanExecute ties every command to CanNavigate, so clearing it disables all
            // three buttons while one handler runs.
            CreateAssignmentCommand = new DelegateCommand(async () => await CreateAssignment()).ObservesCanExecute(() => CanNavigate);
            OnSelectClassesCommand = new DelegateCommand(SelectedClasses).ObservesCanExecute(() => CanNavigate);
            PickFileCommand = new DelegateCommand(async () => await PickAndShow()).ObservesCanExecute(() => CanNavigate);
        }

        /// <summary>
        /// Requires a non-empty title, description and SendTo. SendTo stays empty until at least
        /// one class is ticked, because joining an empty id list gives an empty string. CanNavigate
        /// is restored after either branch.
        /// </summary>
        async Task CreateAssignment()
        {
            CanNavigate = false;
            if (string.IsNullOrEmpty(Assignment.AssTitle) || string.IsNullOrEmpty(Assignment.AssDescription) || string.IsNullOrEmpty(Assignment.SendTo))
                await DialogService.DisplayAlertAsync("", "من فضلك قم بإدخال بيانات الواجب الدراسي", "حسناً");
            else
                await RunSafe(SendAssigment());
            CanNavigate = true;
        }

        /// <summary>
        /// Stamps the logged-in teacher id from settings onto Assignment and posts it. Only when
        /// the service reports ErrorCode 0 does it show the success alert, log the analytics event
        /// and go back. A non-zero code leaves the page open with no message, and any exception is
        /// swallowed here.
        /// </summary>
        async Task SendAssigment()
        {
            try
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                Assignment.TeacheId = SettingsService.UserIdSetting;
                var Result = await _teacherAssignmentService.CreateAssignmentService(Assignment, cts.Token);

                if (Result.Error.ErrorCode == 0)
                {
                    await DialogService.DisplayAlertAsync("", "تم ارسال الواجب بنجاح", "حسناً");
                    TrackTeacherCreatAssignment();
                    // Navigation comes last, after the alert has been dismissed and the event
                    // sent.
                    await NavigationService.GoBackAsync();

                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Sends a create_assignment event tagged with the teacher id and the action; the
        /// null-conditional call makes this a no-op when no analytics service is registered.
        /// </summary>
        private void TrackTeacherCreatAssignment()
        {
            var LoginParameter = new Dictionary<string, string>
                        {
                            { "TeacherId",SettingsService.UserIdSetting },
                            {"Action", "Create"}
                        };
            eventTracker?.SendEvent("create_assignment", LoginParameter);
        }

        /// <summary>
        /// Passes ClassesList itself to ClassesDialog, so the dialog sees the same item instances;
        /// the selection comes back through those items' flags, not through the dialog result.
        /// </summary>
        void SelectedClasses()
        {
            CanNavigate = false;

            DialogParameters parameters = new DialogParameters();
            parameters.Add("ClassList", ClassesList);
            _dialogService.ShowDialog("ClassesDialog", parameters, CloseDialogClassesCallback);
            CanNavigate = true;
        }

        /// <summary>
        /// Ignores dialogResult and derives the selection from IsSelected on ClassesList. With ids
        /// 4 and 9 ticked, SendTo becomes "4;9"; with none ticked it becomes empty, which fails the
        /// check in CreateAssignment.
        /// </summary>
        void CloseDialogClassesCallback(IDialogResult dialogResult)
        {
            try
            {
                SelectedClassesid = ClassesList.Where(c => c.IsSelected).Select(s => s.ClassId).ToList();
                // A new collection is assigned so bindings get one property change instead of
                // tracking adds on the old list.
                SelectedClassesList = new ObservableCollection<Listteacherclass>();
                foreach (var item in ClassesList)
                {
                    foreach (var subjstring in SelectedClassesid)
                    {
                        if (subjstring == item.ClassId)
                        {
                            // Keeps an item from being added twice when the same id occurs more
                            // than once in SelectedClassesid.
                            if (!SelectedClassesList.Contains(item))
                                SelectedClassesList.Add(item);
                        }
                    }
                }
                Assignment.SendTo = string.Join(";", SelectedClassesid);
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Lets the teacher pick one file and, if it is accepted, stores its path, name, extension
        /// and base64 content on the page and on Assignment. PickFileCommand ignores the returned
        /// FileResult. Any exception yields null with CanNavigate restored.
        /// </summary>
        private async Task<FileResult> PickAndShow()
        {
            try
            {
                CanNavigate = false;
                FilePickerFileType customFileType;
                string[] allowedTypes = null;
                // Android filters by MIME type and iOS by uniform type identifier; the same array
                // is registered under both platform keys, and the picker uses the entry for the
                // current platform.
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    allowedTypes = new[] { "image/png", "image/jpeg", "image/jpg", "application/pdf", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" };
                }
                else
                {
                    allowedTypes = new[] { "public.png", "public.jpeg", "com.adobe.pdf", "public.image", "com.microsoft.word.doc", "org.openxmlformats.wordprocessingml.document" };
                }

                customFileType =
                    new FilePickerFileType(
                        new Dictionary<DevicePlatform, IEnumerable<string>>
                        {
                            { DevicePlatform.iOS, allowedTypes },
                            { DevicePlatform.Android, allowedTypes },
                        });

                var result = await FilePicker.PickAsync(new PickOptions
                {
                    PickerTitle = "اختر الملف",
                    FileTypes = customFileType
                });

                if (result != null)
                {
                    // Suffix test without the dot, so a name like "notes.xdoc" gets through; the
                    // split check below then requires the last segment to match exactly.
                    if (result.FileName.EndsWith("jpg", StringComparison.OrdinalIgnoreCase) ||
                   result.FileName.EndsWith("png", StringComparison.OrdinalIgnoreCase) ||
                   result.FileName.EndsWith("jpeg", StringComparison.OrdinalIgnoreCase) ||
                   result.FileName.EndsWith("pdf", StringComparison.OrdinalIgnoreCase) ||
                   result.FileName.EndsWith("doc", StringComparison.OrdinalIgnoreCase) ||
                   result.FileName.EndsWith("docx", StringComparison.OrdinalIgnoreCase))
                    {
                        var stream = await result.OpenReadAsync();
                        // The whole file is read into memory and encoded before its size is
                        // checked.
                        var base64String = System.Convert.ToBase64String(ConvertToStream(stream));
                        // GetOriginalLengthInBytes returns a double, so the division is
                        // fractional: up to 2,097,152 bytes passes, while a 3,000,000-byte file
                        // gives about 2.86 and is refused.
                        if (GetOriginalLengthInBytes(base64String) / 1024 / 1024 <= 2)
                        {
                            char[] spearator = { '.' };
                            // Splitting on '.' and taking the last segment gives the extension:
                            // "Scan.PNG" yields "PNG", which equals "png".ToUpper(), so
                            // AttachmentType is stored as "PNG".
                            String[] strlist = result.FileName.Split(spearator);
                            string[] allowedfileTypes = { "jpeg", "jpg", "png", "pdf", "doc", "docx" };
                            foreach (var fileType in allowedfileTypes)
                            {
                                // Matches only extensions that are all lowercase or all uppercase;
                                // a mixed-case one such as "Jpg" passes the suffix test above but
                                // sets nothing here.
                                if (strlist.LastOrDefault() == fileType || strlist.LastOrDefault() == fileType.ToUpper())
                                {
                                    FilePath = result.FullPath;
                                    FileName = result.FileName;
                                    Assignment.AttachmentType = strlist.LastOrDefault();
                                    Assignment.Attachement = base64String;
                                }
                            }
                            // The alert appears only while FileName is still empty, that is, when
                            // no pick so far has been accepted.
                            if (string.IsNullOrEmpty(FileName))
                            {
                                await DialogService.DisplayAlertAsync("", "غير مسموح بإضافة صيغة هذا الملف", "حسناً");
                                CanNavigate = true;
                            }
                        }
                        else
                        {
                            await DialogService.DisplayAlertAsync("", "غير مسموح بإضافة ملف اكبر من 2 ميجا", "حسناً");
                            CanNavigate = true;

                        }
                    }

                }
                // Reached on every path that does not throw, including a cancelled pick with a
                // null result, so the commands are re-enabled.
                CanNavigate = true;
                return result;
            }
            catch (Exception e)
            {
                CanNavigate = true;
                return null;
            }
        }

        /// <summary>
        /// Copies what remains of the stream into a MemoryStream and returns its contents as a byte
        /// array.
        /// </summary>
        private byte[] ConvertToStream(Stream stream)
        {
            using (var streamwriter = new MemoryStream())
            {
                stream.CopyTo(streamwriter);
                byte[] buffer = streamwriter.ToArray();
                return buffer;
            }
        }
        /// <summary>
        /// Inverts base64 length: every 4 characters encode 3 bytes, minus one byte per trailing
        /// '='. For an 8-character string ending in one '=', this gives 3 * 2 - 1 = 5 bytes. Null
        /// or empty input returns 0.
        /// </summary>
        public double GetOriginalLengthInBytes(string base64string)
        {
            if (string.IsNullOrEmpty(base64string))
                return 0;

            int len = base64string.Length;
            // Padding can only be in the last two characters, so only those are counted.
            int numPaddingChars = base64string.Substring(len - 2, 2).Count(c => c == '=');

            return (3 * (len / 4)) - numPaddingChars;
        }
        /// <summary>
        /// Fetches the teacher's classes and, on ErrorCode 0, replaces ClassesList; on any other
        /// code or an exception the previous list stays.
        /// </summary>
        async Task GetTeacherClasses()
        {
            try
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                var result = await _teacherServices.GetTeacherClassesList(cts.Token);
                if (result.Error.ErrorCode == 0)
                {
                    ClassesList = new ObservableCollection<Evvotix.DTO.Teacher.Listteacherclass>(result.ListTeacherClass);
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Runs each time the page appears, so the class list is fetched again on every return;
        /// being async void, it is not awaited by its caller.
        /// </summary>
        public async override void OnAppearing()
        {
            await RunSafe(GetTeacherClasses());
        }
    }
}
