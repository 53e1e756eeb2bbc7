/*
 * Lets a student answer an assignment by picking one file and sending it with a comment, then
 * returns to the previous page on success. Initialize receives the assignment details and the
 * activity through navigation. OnAttachementCommand runs PickAndShow, which checks the file's type
 * and size and stores its base64 contents and extension on StudentAssignmentDetails. ReplyCommand
 * runs SendAssignmentBack, which validates the form and uploads those values. Both commands are
 * enabled only while CanNavigate is true, and PickAndShow clears that flag while the picker is
 * open.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Extensions;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Color = Xamarin.Forms.Color;
using Evvotix.Views.PopUps;
namespace Evvotix.ViewModels.Student.Assignment
{
    public class StudentAssignmentReplyPageViewModel : ViewModelBase
    {
        #region Properties & Members

        private readonly IStudentAssignmentService _studentAssignmentService;
        /// <summary>
        /// Initialize replaces this when AssignmentDetails is passed. The default instance still
        /// carries the validation rules from its constructor.
        /// </summary>
        private StudentAssignmentViewModel _StudentAssignmentDetails = new StudentAssignmentViewModel();
        private DelegateCommand _ReplyCommand;

        /// <summary>
        /// The StudentActivityId of this object identifies the reply to the service and is handed
        /// back to the previous page.
        /// </summary>
        private DTO.Listactivity _StudentActivity = new DTO.Listactivity();
        /// <summary>
        /// Holds the picked file's name. SendAssignmentBack copies it into the validated field, so
        /// an empty name counts as no file chosen.
        /// </summary>
        private string _FileName = string.Empty;

        public DelegateCommand ReplyCommand
        {
            get => _ReplyCommand;
            set
            {
                if (Equals(_ReplyCommand, value))
                {
                    return;
                }
                _ReplyCommand = value;
                OnPropertyChanged(nameof(ReplyCommand));
            }
        }

        private DelegateCommand _OnAttachementCommand;

        public DelegateCommand OnAttachementCommand
        {
            get => _OnAttachementCommand;
            set
            {
                if (Equals(_OnAttachementCommand, value))
                {
                    return;
                }
                _OnAttachementCommand = value;
                OnPropertyChanged(nameof(OnAttachementCommand));
            }
        }

        public StudentAssignmentViewModel StudentAssignmentDetails
        {
            get => _StudentAssignmentDetails;
            set
            {
                if (Equals(_StudentAssignmentDetails, value))
                {
                    return;
                }
                SetProperty(ref _StudentAssignmentDetails, value);
            }
        }
        public DTO.Listactivity StudentActivity
        {
            get => _StudentActivity;
            set
            {
                if (Equals(_StudentActivity, value))
                {
                    return;
                }
                SetProperty(ref _StudentActivity, value);
            }
        }

        private string _filePath;
        public string FilePath
        {
            get => _filePath;
            set
            {
                if (string.Equals(_filePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _filePath = value;
                OnPropertyChanged(nameof(FilePath));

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


        #endregion

        #region CTor
        public StudentAssignmentReplyPageViewModel(
            INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,
            ISettingsService settingsService,IStudentAssignmentService studentAssignmentService,
            IDialogService dialogService, ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _studentAssignmentService = studentAssignmentService;

            // RunSafe wraps the send, although SendAssignmentBack also catches its own exceptions
            // to show their message.
            ReplyCommand = new DelegateCommand(async () =>
            {
                await RunSafe(SendAssignmentBack());
            })
              .ObservesCanExecute(() => CanNavigate);
            // PickAndShow is awaited without RunSafe because it catches every exception itself and
            // resets CanNavigate.
            OnAttachementCommand = new DelegateCommand(async () =>
            {
                await PickAndShow();
            })
              .ObservesCanExecute(() => CanNavigate);
        }

        #endregion

        #region Methods

        private async Task SendAssignmentBack()
        {
            // The comment and the chosen file are checked first, each in the field whose message
            // asks for it (see StudentAssignmentViewModel); nothing is sent while one is missing.
            StudentAssignmentDetails.ReplyAssDescription.Value = FileName;
            // IsValid runs both field checks, so every missing value shows its message. The
            // service is not called if either check fails.
            if (!StudentAssignmentDetails.IsValid())
                return;
            try
            {
                var cts = new System.Threading.CancellationTokenSource();
                // Sends the activity id, the signed-in user's id, the comment text, and the base64
                // file with the extension that PickAndShow stored.
                GlobalError Res = await _studentAssignmentService.StudentAssignmentReply(StudentActivity.StudentActivityId, CurrentUser.UserId,
                    StudentAssignmentDetails.ReplyAssAttachment.Value, StudentAssignmentDetails.AssAttachment, StudentAssignmentDetails.AttachmentExtension, cts.Token);

                // Only ErrorCode 0 counts as success; any other code or an exception leaves the
                // page open and shows the message.
                if (Res.ErrorCode == 0)
                {
                    UserDialogs.Instance.HideLoading();
                    var popupPage = new GeneralConfirmationPopup(Res.ErrorMessage, GeneralTextType.AlertTextType, okText: "حسناً");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(popupPage, false);
                    // Navigation waits until the popup is closed, so the success message stays on
                    // screen until the user dismisses it.
                    await popupPage.PopupClosedTask;
                    // The previous page receives these keys, so their names must match whatever
                    // that page looks up.
                    NavigationParameters paraC = new NavigationParameters();
                    paraC.Add("IsAnswered", true);
                    paraC.Add("ActvityId", StudentActivity.StudentActivityId);
                    await NavigationService.GoBackAsync(paraC);
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await DialogService.DisplayAlertAsync("", Res.ErrorMessage, "حسناً");
                }

            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await DialogService.DisplayAlertAsync("", ex.Message, "حسناً");
            }


        }

        /// <summary>
        /// Returns the picker result even when the file was refused, and null on cancel or on any
        /// exception. The only caller here ignores the returned value.
        /// </summary>
        private async Task<FileResult> PickAndShow()
        {
            try
            {
                // Disabling both commands while the picker is open stops a second pick or a send
                // from starting mid-selection.
                CanNavigate = false;
                FilePickerFileType customFileType;

                // The picker filter is set per platform, with UTType identifiers on iOS and MIME
                // types on Android. The extension checks below still decide what is accepted.
                customFileType = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    {DevicePlatform.iOS, new[]{"public.png","public.jpeg", "com.adobe.pdf", "public.image", "com.microsoft.word.doc", "org.openxmlformats.wordprocessingml.document" } }, // UTType values
                    {DevicePlatform.Android, new[]{"image/png","image/jpeg", "image/jpg","application/pdf" ,"application/vnd.openxmlformats-officedocument.wordprocessingml.document" , "com.microsoft.word.doc" , "org.openxmlformats.wordprocessingml.document" }}
                });

                var result = await FilePicker.PickAsync(new PickOptions
                {
                    PickerTitle = "اختر الملف",
                    FileTypes = customFileType
                });

                if (result != null)
                {


                    // A first, case-insensitive check on how the name ends. A file that fails it
                    // is ignored without a message, and nothing is stored.
                    if (result.FileName.EndsWith("jpg", StringComparison.OrdinalIgnoreCase) ||
                          result.FileName.EndsWith("png", StringComparison.OrdinalIgnoreCase) ||
                          result.FileName.EndsWith("jpeg", StringComparison.OrdinalIgnoreCase) ||
                          result.FileName.EndsWith("pdf", StringComparison.OrdinalIgnoreCase) ||
                          result.FileName.EndsWith("doc", StringComparison.OrdinalIgnoreCase) ||
                          result.FileName.EndsWith("docx", StringComparison.OrdinalIgnoreCase))
                    {



                        var fileStream =
                                    await result.OpenReadAsync();
                        // The whole file is read and base64-encoded before the size check, because
                        // the stored attachment is the base64 text.
                        var base64String = Convert.ToBase64String(fileStream.ConvertToStream());

                        // Size in MB is the byte count that GetOriginalLengthInBytes returns for
                        // the base64 text, divided by 1024 twice. For example, 3,145,728 bytes
                        // gives exactly 3 and is accepted, while 3,145,729 bytes is refused.
                        var fileSizeInMb = base64String.GetOriginalLengthInBytes() / 1024d / 1024d;

                        if (fileSizeInMb <= 3)
                        {
                            // The part after the last dot is compared with each allowed extension
                            // in all-lower or all-upper case only. So report.PDF is accepted with
                            // extension PDF, but report.Pdf passes the check above and is refused
                            // here.
                            var splitFileName = result.FileName.Split('.');

                            var extensionCheckList = new[] { "jpeg", "jpg", "png", "pdf", "doc", "docx" };
                            var isAccepted = false;
                            foreach (var item in extensionCheckList)
                            {
                                if (splitFileName.LastOrDefault() == item || splitFileName.LastOrDefault() == item.ToUpper())
                                {
                                    // On a match, the path, the name, the extension as written and
                                    // the base64 contents are stored. A later successful pick
                                    // overwrites all four.
                                    FilePath = result.FullPath;
                                    FileName = result.FileName;
                                    StudentAssignmentDetails.AttachmentExtension = splitFileName.LastOrDefault();
                                    StudentAssignmentDetails.AssAttachment = base64String;
                                    isAccepted = true;
                                }
                            }
                            // isAccepted stays false only if no extension matched.
                            if (!isAccepted)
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

                CanNavigate = true;
                return result;
            }
            catch (Exception)
            {
                CanNavigate = true;
                return null;
            }
        }

        /// <summary>
        /// Each value is replaced only when its key is present; otherwise the default instances
        /// from the field initializers stay.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("AssignmentDetails"))
            {
                StudentAssignmentDetails = parameters.GetValue<StudentAssignmentViewModel>("AssignmentDetails");
            }
            if (parameters.ContainsKey("AssignmentActivity"))
            {
                StudentActivity = parameters.GetValue<DTO.Listactivity>("AssignmentActivity");
            }
        }
        #endregion
    }
}
