/*
 * Shows one assignment and its attachment for two kinds of caller: a student opening an
 * assignment, and a teacher opening a student's reply. Initialize reads the navigation parameters
 * to choose the path. The student path loads the assignment through the student service. The
 * teacher path loads the reply through the teacher service and turns replying off. Both loaders
 * put the result in StudentAssignmentDetails and then pass one attachment URL to PDFLoader, which
 * downloads it and sets either AttachmentImage or Source, with IsFile saying which one is in use.
 * ReplyCommand hands the loaded details and ViewModel on to the reply page.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.ViewModels.Data;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.Interfaces.Teacher;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student.Assignment
{
    public class StudentAssignmentDetailPageViewModel : ViewModelBase
    {
        private readonly IStudentAssignmentService _studentAssignmentService;
        private readonly ITeacherAssignmentService _teacherAssignmentService;

        /// <summary>
        /// Starts as an empty instance, so PDFLoader and SendAssignmentBack have an object to read
        /// even when no load has succeeded.
        /// </summary>
        private StudentAssignmentViewModel _StudentAssignmentDetails = new StudentAssignmentViewModel();
        public StudentAssignmentViewModel StudentAssignmentDetails
        {
            get { return _StudentAssignmentDetails; }
            set
            {
                if (Equals(_StudentAssignmentDetails, value)) return;
                SetProperty(ref _StudentAssignmentDetails, value);
            }
        }

        /// <summary>
        /// True by default; Initialize turns it off when the parameters say the assignment is
        /// already answered, and always on the teacher path.
        /// </summary>
        private bool _ReplyEnabled = true;

        public bool ReplyEnabled
        {
            get => _ReplyEnabled;
            set
            {
                if (_ReplyEnabled == value)
                    return;

                SetProperty(ref _ReplyEnabled, value);
            }
        }
        #region -- Teacher Class Student Assignment Reply Detail --
        /// <summary>
        /// Set only on the teacher path, where it supplies StudentId and AssignmentId for the reply
        /// lookup and ReplyDate as the end date.
        /// </summary>
        private QuizResultViewModel assignmentActivity;
        public QuizResultViewModel AssignmentActivity
        {
            get { return assignmentActivity; }
            set
            {
                if (Equals(assignmentActivity, value)) return;
                SetProperty(ref assignmentActivity, value);
            }
        }


        private HtmlWebViewSource _htmlWebview;

        public HtmlWebViewSource htmlWebview
        {
            get { return _htmlWebview; }
            set
            {
                if (Equals(_htmlWebview, value))
                {
                    return;
                }
                _htmlWebview = value;
                RaisePropertyChanged(nameof(htmlWebview));
            }
        }

        /// <summary>
        /// Set by PDFLoader for PDF and Word attachments: a local pdf.js page or an online viewer
        /// link on Android, or the attachment URL itself elsewhere.
        /// </summary>
        private string _source;

        public string Source
        {
            get => _source;
            set
            {
                if (string.Equals(_source, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _source, value);
            }
        }
        private ImageSource _AttachmentImage;

        public ImageSource AttachmentImage
        {
            get { return _AttachmentImage; }
            set
            {
                if (Equals(_AttachmentImage, value)) return;
                SetProperty(ref _AttachmentImage, value);
            }
        }


        /// <summary>
        /// On the student path this comes from the "AssignmentActivity" parameter and supplies the
        /// ids for GetStudentAssignment; on the teacher path it is rebuilt from the reply.
        /// </summary>
        private Listactivity viewModel;

        public Listactivity ViewModel
        {
            get { return viewModel; }
            set
            {
                if (Equals(viewModel, value)) return;
                SetProperty(ref viewModel, value);
            }
        }


        /// <summary>
        /// True when the attachment is shown through Source, false when through AttachmentImage;
        /// left unchanged when the extension matches none of the checks in PDFLoader.
        /// </summary>
        private bool _type;

        public bool IsFile
        {
            get { return _type; }
            set
            {
                if (_type == value) return;
                SetProperty(ref _type, value);
            }
        }

        private ClassStudent classStudent;
        public ClassStudent ClassViewModel
        {
            get { return classStudent; }
            set
            {
                if (Equals(classStudent, value)) return;
                classStudent = value;

                // Raises one notification under the caller name ClassViewModel and a second under
                // the name "ClassStudent".
                OnPropertyChanged();
                RaisePropertyChanged(nameof(ClassStudent));
            }
        }

        private DelegateCommand _reply;
        public DelegateCommand ReplyCommand
        {
            get => _reply;
            set
            {
                if (Equals(ReplyCommand, value)) return;
                _reply = value;
                OnPropertyChanged();
            }
        }
        #endregion
        public StudentAssignmentDetailPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IStudentAssignmentService studentAssignmentService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService, ITeacherAssignmentService teacherAssignmentService) :
            base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _studentAssignmentService = studentAssignmentService;
            _teacherAssignmentService = teacherAssignmentService;

            ReplyCommand = new DelegateCommand(async () => await SendAssignmentBack());
        }

        private async Task GetAssignmentDetail()
        {
            try
            {
                var cancellationToken = new CancellationTokenSource();
                var res = await _studentAssignmentService.GetStudentAssignment(ViewModel.QuizOrHomeworkId, ViewModel.ActivityId, cancellationToken.Token);
                // Only ErrorCode 0 replaces the details; on any other code the previous details
                // stay, and PDFLoader still runs on their attachment. Any exception here or in
                // PDFLoader ends in the empty catch, so a failed download leaves the page with no
                // attachment and no message.
                if (res.Error.ErrorCode == 0)
                {
                    StudentAssignmentDetails = new StudentAssignmentViewModel() { AssDescription = res.AssDescription, AssignmentId = res.AssignmentId, AssTitle = res.AssTitle, AssAttachment = res.AssAttachment, Error = res.Error };
                }
                await this.PDFLoader(StudentAssignmentDetails.AssAttachment);
            }
            catch (Exception)
            {
            }
        }
        private async Task GetAssignmentReplyDetailToTeacher(int AssignmentActivityid, DateTime AssignmentStartDate, DateTime AssignmentEndDate)
        {
            try
            {
                var cancellationToken = new CancellationTokenSource();
                // Student and assignment ids come from AssignmentActivity, and the activity id
                // comes from the caller's QuizActivity.
                var res = await _teacherAssignmentService.GetStudentClassAssignmentDetailsService(AssignmentActivity.StudentId, AssignmentActivity.AssignmentId, AssignmentActivityid, cancellationToken.Token);
                if (res.Error.ErrorCode == 0)
                {
                    StudentAssignmentDetails = new StudentAssignmentViewModel() { AssDescription = res.AssDescription, AssignmentId = res.AssignmentId, AssTitle = res.AssTitle, AssAttachment = res.AssAttachment, ReplyAttachment = res.ReplyAttachment, Error = res.Error };
                    // ActivityId takes the assignment id from the reply, and both dates come from
                    // the navigation parameters passed in by Initialize.
                    ViewModel = new Listactivity() { ActivityId = res.AssignmentId, ActivityName = res.AssTitle, Description = res.AssDescription, StartDate = AssignmentStartDate, EndDate = AssignmentEndDate };
                }

                // Loads ReplyAttachment, the file attached to the student's reply, rather than the
                // assignment's own AssAttachment.
                await this.PDFLoader(StudentAssignmentDetails.ReplyAttachment);
            }
            catch (Exception)
            {
            }
        }

        private async Task SendAssignmentBack()
        {
            NavigationParameters Parameters = new NavigationParameters();
            Parameters.Add("AssignmentDetails", StudentAssignmentDetails);
            Parameters.Add("AssignmentActivity", ViewModel);
            // The "../" prefix makes Prism leave this page and put the reply page in its place on
            // the stack. The parameter keys are plain strings, so renaming one means changing it
            // wherever it is read.
            await NavigationService.NavigateAsync("../StudentAssignmentReplyPage", Parameters);
        }
        public async Task<PermissionStatus> CheckAndRequestStoragePermission()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
            var statusWrite = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (status == PermissionStatus.Granted && statusWrite == PermissionStatus.Granted)
            {
                return PermissionStatus.Granted;
            }

            // && binds tighter than ||, so both permissions are requested when read is denied on
            // any platform, or when write is denied on iOS. After requesting, the method returns
            // Denied whatever the user chose; in every other case it returns the read status, for
            // example Unknown.
            if (status == PermissionStatus.Denied || statusWrite == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.iOS)
            {
                await Permissions.RequestAsync<Permissions.StorageWrite>();
                await Permissions.RequestAsync<Permissions.StorageRead>();
                return PermissionStatus.Denied;
            }

            return status;
        }
        private async Task PDFLoader(string AssignmentAttachment)
        {
            // The returned status is not checked, so the download goes ahead whatever permission
            // was granted.
            await CheckAndRequestStoragePermission();
            var path = string.Empty;
            var dependency = DependencyService.Get<ILocalFileProvider>();
            // With no ILocalFileProvider registered, nothing is downloaded and the display
            // properties keep their values.
            if (dependency != null)
            {
                // A fresh GUID gives each load a new file name, so earlier downloads are not
                // overwritten; the extension comes from FileExtension so the saved file keeps its
                // type.
                var fileName = Guid.NewGuid().ToString();
                using (var httpClient = new HttpClient())
                {
                    var stream = await httpClient.GetStreamAsync(AssignmentAttachment);
                    var FileType = StudentAssignmentDetails.FileExtension(AssignmentAttachment);
                    path = await dependency.SaveFileToDisk(stream, fileName + "." + FileType);
                }
                // An empty or blank path from SaveFileToDisk leaves IsFile, Source and
                // AttachmentImage as they were.
                if (!string.IsNullOrWhiteSpace(path))
                {
                    // On Android images and PDFs are shown from the local copy; the three checks
                    // are separate ifs, not else-ifs.
                    if (Device.RuntimePlatform == "Android")
                    {
                        if (StudentAssignmentDetails.HasImageExtension(AssignmentAttachment))
                        {
                            IsFile = false;
                            AttachmentImage = ImageSource.FromFile(path);
                        }
                        if (StudentAssignmentDetails.IsPDFExtension(AssignmentAttachment))
                        {
                            IsFile = true;
                            Source = "file:///android_asset/pdfjs/web/viewer.html?file=file:///" + WebUtility.UrlEncode(path);
                        }
                        if (StudentAssignmentDetails.IsWordExtension(AssignmentAttachment))
                        {
                            // Word files go to the online viewer by their remote URL, added
                            // unencoded; the local copy is not used.
                            Source = "https://drive.google.com/viewerng/viewer?url=" + AssignmentAttachment;
                            IsFile = true;
                        }
                    }
                    else
                    {
                        // Off Android, images and documents use the remote URL directly, so the
                        // downloaded file is only written to disk.
                        if (StudentAssignmentDetails.HasImageExtension(AssignmentAttachment))
                        {
                            IsFile = false;
                            AttachmentImage = ImageSource.FromUri(new Uri(AssignmentAttachment));
                        }
                        if (StudentAssignmentDetails.IsPDFExtension(AssignmentAttachment) || StudentAssignmentDetails.IsWordExtension(AssignmentAttachment))
                        {
                            IsFile = true;

                            Source = AssignmentAttachment;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each branch awaits its load before the next check runs, so the IsAnswered value is
        /// applied only after the student load finishes. The teacher branch runs last and sets
        /// ReplyEnabled to false whatever IsAnswered said.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey(NavigationKeys.ClassStudent.ToString()))
            {
                ClassViewModel = parameters.GetValue<ClassStudent>(NavigationKeys.ClassStudent.ToString());
            }
            if (parameters.ContainsKey("AssignmentActivity"))
            {
                ViewModel = parameters.GetValue<Listactivity>("AssignmentActivity");
                await RunSafe(this.GetAssignmentDetail());
            }
            if (parameters.ContainsKey("IsAnswered"))
            {
                ReplyEnabled = !parameters.GetValue<bool>("IsAnswered");
            }
            // ToString() and nameof both give the enum member name, so both keys are that name as
            // a plain string; the teacher path needs both of them.
            if (parameters.ContainsKey(NavigationKeys.AssignmentDetailsActivity.ToString()) && parameters.ContainsKey(nameof(NavigationKeys.TeacherAssignmentActivity)))
            {
                AssignmentActivity = new QuizResultViewModel();
                AssignmentActivity = parameters.GetValue<QuizResultViewModel>(NavigationKeys.AssignmentDetailsActivity.ToString());
                var AssignmentActivities = parameters.GetValue<QuizActivity>(nameof(NavigationKeys.TeacherAssignmentActivity));
                ReplyEnabled = false;
                // QuiztDate becomes the start date and the reply's ReplyDate the end date of the
                // rebuilt ViewModel.
                await RunSafe(this.GetAssignmentReplyDetailToTeacher(AssignmentActivities.ActivityId, AssignmentActivities.QuiztDate, AssignmentActivity.ReplyDate));
            }

        }
    }
}
