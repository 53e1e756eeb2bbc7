/*
 * Holds one shared PropertyChangedEventArgs object for each property name in a fixed list, so code
 * inside the assembly can pass an already built argument object instead of constructing a new one
 * for every change notice. Every entry is a static readonly field whose identifier is identical to
 * the string given to its constructor. The field name therefore works as the compile-time key, and
 * the string is the PropertyName a listener reads. There are no methods. All the work happens when
 * the runtime initializes the type, which creates all 520 objects together, and after that each
 * field only hands back the same reference.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Evvotix
{
    /// <summary>
    /// DebuggerNonUserCode marks the class as non-user code, so with Just My Code enabled the
    /// debugger steps over the field initializers rather than stopping in them. GeneratedCode
    /// records the tool the type is attributed to. Because the class is static it cannot be
    /// instantiated, and because it is internal its fields are visible only inside this assembly.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerNonUserCode, GeneratedCode("PropertyChanged.Fody", "3.4.0.0")]
    internal static class PropertyChangedEventArgsCache
    {
        /// <summary>
        /// The list is alphabetical without regard to case, so the underscore-prefixed names come
        /// first: the underscore character (code 95) sorts below every lowercase letter (97 to
        /// 122). The string keeps the underscore, so PropertyName on this object is
        /// "_accountSettingService", with the leading character included.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _accountSettingService = new PropertyChangedEventArgs("_accountSettingService");
        /// <summary>
        /// A listener that filters on PropertyName has to match this text exactly. For this object
        /// PropertyName is "_appConfig", so a check written against "appConfig" or "AppConfig"
        /// fails under == or string.Equals, because both compare ordinally and are case-sensitive.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _appConfig = new PropertyChangedEventArgs("_appConfig");
        /// <summary>
        /// These objects are created by the type initializer, not on first read of each field.
        /// Because the class has no static constructor, the runtime may run that initializer at any
        /// point before the first static field is read. Reading _auth therefore also creates every
        /// other entry, and repeated reads return the same reference.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _auth = new PropertyChangedEventArgs("_auth");
        internal static readonly PropertyChangedEventArgs _avatarImage = new PropertyChangedEventArgs("_avatarImage");
        internal static readonly PropertyChangedEventArgs _baseUrl = new PropertyChangedEventArgs("_baseUrl");
        internal static readonly PropertyChangedEventArgs _cloudlog = new PropertyChangedEventArgs("_cloudlog");
        internal static readonly PropertyChangedEventArgs _cloudLogService = new PropertyChangedEventArgs("_cloudLogService");
        /// <summary>
        /// Several underscore names have a twin without the underscore further down:
        /// _connectionService and ConnectionService, _dialogService and DialogService,
        /// _navigationService and NavigationService, _pageDialog and PageDialog, _settingsService
        /// and SettingsService, _avatarImage and AvatarImage, _baseUrl and BaseUrl. Each pair is
        /// two independent objects with different PropertyName text, so using the twin reports a
        /// different name.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _connectionService = new PropertyChangedEventArgs("_connectionService");
        internal static readonly PropertyChangedEventArgs _dialogService = new PropertyChangedEventArgs("_dialogService");
        internal static readonly PropertyChangedEventArgs _facebookService = new PropertyChangedEventArgs("_facebookService");
        internal static readonly PropertyChangedEventArgs _gameLandService = new PropertyChangedEventArgs("_gameLandService");
        internal static readonly PropertyChangedEventArgs _googleService = new PropertyChangedEventArgs("_googleService");
        internal static readonly PropertyChangedEventArgs _httpService = new PropertyChangedEventArgs("_httpService");
        /// <summary>
        /// These three entries show the case-blind ordering. After the shared "_i", the next
        /// letters n, s and t decide the order of "_invitationservice", "_ISubscriptionService" and
        /// "_ITPayService". The capitals in the last two do not move them.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _invitationservice = new PropertyChangedEventArgs("_invitationservice");
        /// <summary>
        /// Only the name is stored: a PropertyChangedEventArgs carries PropertyName and nothing
        /// else. It holds no reference to a service object, so keeping this entry alive for the
        /// life of the process does not keep any service instance alive.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _ISubscriptionService = new PropertyChangedEventArgs("_ISubscriptionService");
        internal static readonly PropertyChangedEventArgs _ITPayService = new PropertyChangedEventArgs("_ITPayService");
        internal static readonly PropertyChangedEventArgs _microsoftService = new PropertyChangedEventArgs("_microsoftService");
        internal static readonly PropertyChangedEventArgs _navigationService = new PropertyChangedEventArgs("_navigationService");
        internal static readonly PropertyChangedEventArgs _notificationService = new PropertyChangedEventArgs("_notificationService");
        internal static readonly PropertyChangedEventArgs _pageDialog = new PropertyChangedEventArgs("_pageDialog");
        internal static readonly PropertyChangedEventArgs _remoteConfiguration = new PropertyChangedEventArgs("_remoteConfiguration");
        internal static readonly PropertyChangedEventArgs _remoteConfigurationService = new PropertyChangedEventArgs("_remoteConfigurationService");
        internal static readonly PropertyChangedEventArgs _settingsService = new PropertyChangedEventArgs("_settingsService");
        internal static readonly PropertyChangedEventArgs _studentRewards = new PropertyChangedEventArgs("_studentRewards");
        /// <summary>
        /// "_studyclass" and "_studyClass" differ only in the case of one letter. They are two
        /// fields and two strings, and an ordinal comparison treats them as unequal. Where two
        /// names tie when case is ignored, the list puts the lowercase spelling first, as here.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _studyclass = new PropertyChangedEventArgs("_studyclass");
        internal static readonly PropertyChangedEventArgs _studyClass = new PropertyChangedEventArgs("_studyClass");
        internal static readonly PropertyChangedEventArgs _teacherAssignmentService = new PropertyChangedEventArgs("_teacherAssignmentService");
        internal static readonly PropertyChangedEventArgs _teacherQuizService = new PropertyChangedEventArgs("_teacherQuizService");
        /// <summary>
        /// "_TeacherReportService" falls between "_teacherQuizService" and "_teacherServices"
        /// because, with case ignored, the letter after "_teacher" decides: q, then r, then s. The
        /// capital T at the start has no effect on position.
        /// </summary>
        internal static readonly PropertyChangedEventArgs _TeacherReportService = new PropertyChangedEventArgs("_TeacherReportService");
        internal static readonly PropertyChangedEventArgs _teacherServices = new PropertyChangedEventArgs("_teacherServices");
        internal static readonly PropertyChangedEventArgs _trackEvents = new PropertyChangedEventArgs("_trackEvents");
        internal static readonly PropertyChangedEventArgs _userprofile = new PropertyChangedEventArgs("_userprofile");
        internal static readonly PropertyChangedEventArgs _validator = new PropertyChangedEventArgs("_validator");
        internal static readonly PropertyChangedEventArgs _yearsOfBirthList = new PropertyChangedEventArgs("_yearsOfBirthList");
        /// <summary>
        /// From here on, names start with a letter. Choosing an entry is a plain static field read
        /// that is resolved at compile time, with no dictionary or string search at run time. A
        /// property name that is not in the list has no object here, and referring to a missing
        /// identifier fails to compile rather than failing at run time.
        /// </summary>
        internal static readonly PropertyChangedEventArgs AcceptCommand = new PropertyChangedEventArgs("AcceptCommand");
        internal static readonly PropertyChangedEventArgs AcceptPolicy = new PropertyChangedEventArgs("AcceptPolicy");
        /// <summary>
        /// Names ending in Command get an entry in the same way as data names. The args object
        /// holds only the name, not the property's type or value, so one field serves whatever kind
        /// of member carries that name. A listener has to read the current value from the sender
        /// itself.
        /// </summary>
        internal static readonly PropertyChangedEventArgs AccountSettingCommand = new PropertyChangedEventArgs("AccountSettingCommand");
        internal static readonly PropertyChangedEventArgs ActivityDegree = new PropertyChangedEventArgs("ActivityDegree");
        internal static readonly PropertyChangedEventArgs ActivityId = new PropertyChangedEventArgs("ActivityId");
        internal static readonly PropertyChangedEventArgs ActivityName = new PropertyChangedEventArgs("ActivityName");
        internal static readonly PropertyChangedEventArgs ActivityStatus = new PropertyChangedEventArgs("ActivityStatus");
        internal static readonly PropertyChangedEventArgs ActivityType = new PropertyChangedEventArgs("ActivityType");
        internal static readonly PropertyChangedEventArgs ActivityTypeId = new PropertyChangedEventArgs("ActivityTypeId");
        internal static readonly PropertyChangedEventArgs AddedSubjectsList = new PropertyChangedEventArgs("AddedSubjectsList");
        internal static readonly PropertyChangedEventArgs AddNewSubjectsCommand = new PropertyChangedEventArgs("AddNewSubjectsCommand");
        internal static readonly PropertyChangedEventArgs Address = new PropertyChangedEventArgs("Address");
        internal static readonly PropertyChangedEventArgs AddSubjectsCommand = new PropertyChangedEventArgs("AddSubjectsCommand");
        /// <summary>
        /// "amountCharged" starts with a lowercase letter but still sits among the capitalized A
        /// names: with case ignored, "ad" &lt; "am" &lt; "ap", which places it between
        /// AddSubjectsCommand and ApplyDeleteCommand.
        /// </summary>
        internal static readonly PropertyChangedEventArgs amountCharged = new PropertyChangedEventArgs("amountCharged");
        internal static readonly PropertyChangedEventArgs ApplyDeleteCommand = new PropertyChangedEventArgs("ApplyDeleteCommand");
        internal static readonly PropertyChangedEventArgs AppToolbarBackCommand = new PropertyChangedEventArgs("AppToolbarBackCommand");
        internal static readonly PropertyChangedEventArgs AskEvvotixCommand = new PropertyChangedEventArgs("AskEvvotixCommand");
        internal static readonly PropertyChangedEventArgs AskToJoinCommand = new PropertyChangedEventArgs("AskToJoinCommand");
        /// <summary>
        /// The strings are kept character for character as written, including shortened forms such
        /// as "AssDescription" and "AssTitle". Renaming a field without changing its string, or the
        /// other way round, makes the field name and PropertyName disagree. Code that picks the
        /// field by name would then report text that no longer matches.
        /// </summary>
        internal static readonly PropertyChangedEventArgs AssDescription = new PropertyChangedEventArgs("AssDescription");
        internal static readonly PropertyChangedEventArgs AssigmentsCommand = new PropertyChangedEventArgs("AssigmentsCommand");
        /// <summary>
        /// "Assignmententries" precedes "AssignmentId" because after the shared "assignment" the
        /// next letters are e and i. Case is ignored, so the lowercase "entries" tail is compared
        /// exactly like a capitalized one.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Assignmententries = new PropertyChangedEventArgs("Assignmententries");
        internal static readonly PropertyChangedEventArgs AssignmentId = new PropertyChangedEventArgs("AssignmentId");
        internal static readonly PropertyChangedEventArgs AssTitle = new PropertyChangedEventArgs("AssTitle");
        internal static readonly PropertyChangedEventArgs AttachmentExtension = new PropertyChangedEventArgs("AttachmentExtension");
        internal static readonly PropertyChangedEventArgs AvailableSubjectApiCommand = new PropertyChangedEventArgs("AvailableSubjectApiCommand");
        internal static readonly PropertyChangedEventArgs AvailableSubjectList = new PropertyChangedEventArgs("AvailableSubjectList");
        /// <summary>
        /// Four entries form two case-only pairs: avatarId and AvatarId, and avatarImage and
        /// AvatarImage. Each spelling is a separate object, so a change on a property spelled
        /// AvatarId should use the capitalized field. Using the lowercase one reports "avatarId",
        /// which an ordinal match on "AvatarId" rejects.
        /// </summary>
        internal static readonly PropertyChangedEventArgs avatarId = new PropertyChangedEventArgs("avatarId");
        internal static readonly PropertyChangedEventArgs AvatarId = new PropertyChangedEventArgs("AvatarId");
        internal static readonly PropertyChangedEventArgs avatarImage = new PropertyChangedEventArgs("avatarImage");
        internal static readonly PropertyChangedEventArgs AvatarImage = new PropertyChangedEventArgs("AvatarImage");
        /// <summary>
        /// With case ignored, "AvatarsList", "AvatarUrl" and "AvatarViewModel" order by the letter
        /// after "avatar": s, then u, then v. This is why the plural list name sits before the Url
        /// entry even though uppercase U is numerically lower than lowercase s in ordinal terms.
        /// </summary>
        internal static readonly PropertyChangedEventArgs AvatarsList = new PropertyChangedEventArgs("AvatarsList");
        internal static readonly PropertyChangedEventArgs AvatarUrl = new PropertyChangedEventArgs("AvatarUrl");
        internal static readonly PropertyChangedEventArgs AvatarViewModel = new PropertyChangedEventArgs("AvatarViewModel");
        internal static readonly PropertyChangedEventArgs BackCommand = new PropertyChangedEventArgs("BackCommand");
        internal static readonly PropertyChangedEventArgs BackToLoginCommand = new PropertyChangedEventArgs("BackToLoginCommand");
        internal static readonly PropertyChangedEventArgs BaseUrl = new PropertyChangedEventArgs("BaseUrl");
        internal static readonly PropertyChangedEventArgs ButtonBackgroundColor = new PropertyChangedEventArgs("ButtonBackgroundColor");
        internal static readonly PropertyChangedEventArgs ButtonBorderColor = new PropertyChangedEventArgs("ButtonBorderColor");
        internal static readonly PropertyChangedEventArgs CalculatedProgress = new PropertyChangedEventArgs("CalculatedProgress");
        internal static readonly PropertyChangedEventArgs CalendarDays = new PropertyChangedEventArgs("CalendarDays");
        internal static readonly PropertyChangedEventArgs CalenderCommand = new PropertyChangedEventArgs("CalenderCommand");
        internal static readonly PropertyChangedEventArgs CheckedChangedCommand = new PropertyChangedEventArgs("CheckedChangedCommand");
        internal static readonly PropertyChangedEventArgs CheckSubjectCommand = new PropertyChangedEventArgs("CheckSubjectCommand");
        internal static readonly PropertyChangedEventArgs ChildChoiceCommand = new PropertyChangedEventArgs("ChildChoiceCommand");
        internal static readonly PropertyChangedEventArgs ChildDetailsCommand = new PropertyChangedEventArgs("ChildDetailsCommand");
        internal static readonly PropertyChangedEventArgs ChildId = new PropertyChangedEventArgs("ChildId");
        internal static readonly PropertyChangedEventArgs ChildList = new PropertyChangedEventArgs("ChildList");
        internal static readonly PropertyChangedEventArgs ChildSwitchAccountCommand = new PropertyChangedEventArgs("ChildSwitchAccountCommand");
        internal static readonly PropertyChangedEventArgs ClassActivityCommand = new PropertyChangedEventArgs("ClassActivityCommand");
        internal static readonly PropertyChangedEventArgs ClassDescription = new PropertyChangedEventArgs("ClassDescription");
        internal static readonly PropertyChangedEventArgs ClassesCommand = new PropertyChangedEventArgs("ClassesCommand");
        /// <summary>
        /// "ClassesId", "Classid" and "ClassId" are three distinct strings. Ignoring case, "classe"
        /// sorts before "classi", so ClassesId comes first. The last two differ only in the case of
        /// the i and keep the lowercase-first order.
        /// </summary>
        internal static readonly PropertyChangedEventArgs ClassesId = new PropertyChangedEventArgs("ClassesId");
        internal static readonly PropertyChangedEventArgs Classid = new PropertyChangedEventArgs("Classid");
        internal static readonly PropertyChangedEventArgs ClassId = new PropertyChangedEventArgs("ClassId");
        internal static readonly PropertyChangedEventArgs ClassName = new PropertyChangedEventArgs("ClassName");
        internal static readonly PropertyChangedEventArgs ClassNavigatingCommand = new PropertyChangedEventArgs("ClassNavigatingCommand");
        internal static readonly PropertyChangedEventArgs ClassViewModel = new PropertyChangedEventArgs("ClassViewModel");
        internal static readonly PropertyChangedEventArgs CleanOnChange = new PropertyChangedEventArgs("CleanOnChange");
        internal static readonly PropertyChangedEventArgs ClipNo = new PropertyChangedEventArgs("ClipNo");
        internal static readonly PropertyChangedEventArgs CloseCommand = new PropertyChangedEventArgs("CloseCommand");
        internal static readonly PropertyChangedEventArgs CloseHintCommand = new PropertyChangedEventArgs("CloseHintCommand");
        internal static readonly PropertyChangedEventArgs CloseMenuAndBackCommand = new PropertyChangedEventArgs("CloseMenuAndBackCommand");
        internal static readonly PropertyChangedEventArgs ClosePopupCommand = new PropertyChangedEventArgs("ClosePopupCommand");
        /// <summary>
        /// "ColmunPosition" and "ColumnAlignment" are both present as written, and
        /// DateColmunPosition further down shares the first spelling. Ordering by letters gives
        /// "colm" &lt; "colo" (ColoredIcon) &lt; "colu", which is why ColoredIcon sits between
        /// them.
        /// </summary>
        internal static readonly PropertyChangedEventArgs ColmunPosition = new PropertyChangedEventArgs("ColmunPosition");
        internal static readonly PropertyChangedEventArgs ColoredIcon = new PropertyChangedEventArgs("ColoredIcon");
        internal static readonly PropertyChangedEventArgs ColumnAlignment = new PropertyChangedEventArgs("ColumnAlignment");
        internal static readonly PropertyChangedEventArgs CompleteRegisteration = new PropertyChangedEventArgs("CompleteRegisteration");
        internal static readonly PropertyChangedEventArgs ConfirmPassword = new PropertyChangedEventArgs("ConfirmPassword");
        internal static readonly PropertyChangedEventArgs ConfirmPaymentCommand = new PropertyChangedEventArgs("ConfirmPaymentCommand");
        internal static readonly PropertyChangedEventArgs ConnectionService = new PropertyChangedEventArgs("ConnectionService");
        internal static readonly PropertyChangedEventArgs CopyClipboardCommand = new PropertyChangedEventArgs("CopyClipboardCommand");
        /// <summary>
        /// "country" and "Country" are adjacent, separate objects. The same holds for currencyCode
        /// later in this section, which has no capitalized twin. Only the exact spelling listed
        /// produces an object whose PropertyName matches it.
        /// </summary>
        internal static readonly PropertyChangedEventArgs country = new PropertyChangedEventArgs("country");
        internal static readonly PropertyChangedEventArgs Country = new PropertyChangedEventArgs("Country");
        internal static readonly PropertyChangedEventArgs CoverImage = new PropertyChangedEventArgs("CoverImage");
        internal static readonly PropertyChangedEventArgs CreateAssignmentCommand = new PropertyChangedEventArgs("CreateAssignmentCommand");
        internal static readonly PropertyChangedEventArgs CreateClassCommand = new PropertyChangedEventArgs("CreateClassCommand");
        internal static readonly PropertyChangedEventArgs CreateNewClassCommand = new PropertyChangedEventArgs("CreateNewClassCommand");
        internal static readonly PropertyChangedEventArgs currencyCode = new PropertyChangedEventArgs("currencyCode");
        internal static readonly PropertyChangedEventArgs CurrentChoiceList = new PropertyChangedEventArgs("CurrentChoiceList");
        /// <summary>
        /// A name that is a prefix of a longer one sorts first. "CurrentQuestion" precedes
        /// "CurrentQuestionBullet", "CurrentQuestionText" and "CurrentQuestionType", and those
        /// three then order by b, te and ty after the shared stem.
        /// </summary>
        internal static readonly PropertyChangedEventArgs CurrentQuestion = new PropertyChangedEventArgs("CurrentQuestion");
        internal static readonly PropertyChangedEventArgs CurrentQuestionBullet = new PropertyChangedEventArgs("CurrentQuestionBullet");
        internal static readonly PropertyChangedEventArgs CurrentQuestionText = new PropertyChangedEventArgs("CurrentQuestionText");
        internal static readonly PropertyChangedEventArgs CurrentQuestionType = new PropertyChangedEventArgs("CurrentQuestionType");
        internal static readonly PropertyChangedEventArgs CurrentSubject = new PropertyChangedEventArgs("CurrentSubject");
        internal static readonly PropertyChangedEventArgs CurrentTask = new PropertyChangedEventArgs("CurrentTask");
        internal static readonly PropertyChangedEventArgs CurrentTerm = new PropertyChangedEventArgs("CurrentTerm");
        internal static readonly PropertyChangedEventArgs CurrentUpdatedUserProfile = new PropertyChangedEventArgs("CurrentUpdatedUserProfile");
        internal static readonly PropertyChangedEventArgs CurrentUser = new PropertyChangedEventArgs("CurrentUser");
        internal static readonly PropertyChangedEventArgs DateColmunPosition = new PropertyChangedEventArgs("DateColmunPosition");
        internal static readonly PropertyChangedEventArgs DateIndex = new PropertyChangedEventArgs("DateIndex");
        internal static readonly PropertyChangedEventArgs DateValue = new PropertyChangedEventArgs("DateValue");
        internal static readonly PropertyChangedEventArgs DebugCommand = new PropertyChangedEventArgs("DebugCommand");
        internal static readonly PropertyChangedEventArgs DeleteStudentCommand = new PropertyChangedEventArgs("DeleteStudentCommand");
        internal static readonly PropertyChangedEventArgs Description = new PropertyChangedEventArgs("Description");
        internal static readonly PropertyChangedEventArgs DialogService = new PropertyChangedEventArgs("DialogService");
        internal static readonly PropertyChangedEventArgs DirectBillingBuyCommand = new PropertyChangedEventArgs("DirectBillingBuyCommand");
        /// <summary>
        /// "display_name" keeps its inner underscore in the string. It sorts after
        /// "DirectBillingBuyCommand" because the third letters are s and r and r comes first. The
        /// underscore only matters when two names agree up to it.
        /// </summary>
        internal static readonly PropertyChangedEventArgs display_name = new PropertyChangedEventArgs("display_name");
        internal static readonly PropertyChangedEventArgs EBookCommand = new PropertyChangedEventArgs("EBookCommand");
        internal static readonly PropertyChangedEventArgs EditClassCommand = new PropertyChangedEventArgs("EditClassCommand");
        internal static readonly PropertyChangedEventArgs EditClassDetailsCommand = new PropertyChangedEventArgs("EditClassDetailsCommand");
        /// <summary>
        /// email, Email, emailConfirmed and EmailConfirmed are four separate objects. The two pairs
        /// sit together because "email" is a prefix of "emailconfirmed" once case is ignored.
        /// EmailOrPhone follows because o comes after c.
        /// </summary>
        internal static readonly PropertyChangedEventArgs email = new PropertyChangedEventArgs("email");
        internal static readonly PropertyChangedEventArgs Email = new PropertyChangedEventArgs("Email");
        internal static readonly PropertyChangedEventArgs emailConfirmed = new PropertyChangedEventArgs("emailConfirmed");
        internal static readonly PropertyChangedEventArgs EmailConfirmed = new PropertyChangedEventArgs("EmailConfirmed");
        internal static readonly PropertyChangedEventArgs EmailOrPhone = new PropertyChangedEventArgs("EmailOrPhone");
        internal static readonly PropertyChangedEventArgs EndDate = new PropertyChangedEventArgs("EndDate");
        internal static readonly PropertyChangedEventArgs entries = new PropertyChangedEventArgs("entries");
        internal static readonly PropertyChangedEventArgs Error = new PropertyChangedEventArgs("Error");
        internal static readonly PropertyChangedEventArgs ErrorMessage = new PropertyChangedEventArgs("ErrorMessage");
        internal static readonly PropertyChangedEventArgs ExamNo = new PropertyChangedEventArgs("ExamNo");
        internal static readonly PropertyChangedEventArgs ExistAfterWarningCommand = new PropertyChangedEventArgs("ExistAfterWarningCommand");
        internal static readonly PropertyChangedEventArgs ExistQuizCommand = new PropertyChangedEventArgs("ExistQuizCommand");
        /// <summary>
        /// facebookId/FacebookId and googleId/GoogleId each come in both spellings, while
        /// MicrosoftId further down appears only capitalized. A lowercase "microsoftId" has no
        /// object in this class.
        /// </summary>
        internal static readonly PropertyChangedEventArgs facebookId = new PropertyChangedEventArgs("facebookId");
        internal static readonly PropertyChangedEventArgs FacebookId = new PropertyChangedEventArgs("FacebookId");
        internal static readonly PropertyChangedEventArgs FacebookViewModel = new PropertyChangedEventArgs("FacebookViewModel");
        internal static readonly PropertyChangedEventArgs FailToLoad = new PropertyChangedEventArgs("FailToLoad");
        internal static readonly PropertyChangedEventArgs FawryCommand = new PropertyChangedEventArgs("FawryCommand");
        internal static readonly PropertyChangedEventArgs FilePath = new PropertyChangedEventArgs("FilePath");
        /// <summary>
        /// "FilterChangedCommmand" keeps three m's in both the identifier and the string. The text
        /// a listener sees is exactly what is written, so any matching check must use the same
        /// letters.
        /// </summary>
        internal static readonly PropertyChangedEventArgs FilterChangedCommmand = new PropertyChangedEventArgs("FilterChangedCommmand");
        internal static readonly PropertyChangedEventArgs Filters = new PropertyChangedEventArgs("Filters");
        internal static readonly PropertyChangedEventArgs FilterTermCommand = new PropertyChangedEventArgs("FilterTermCommand");
        internal static readonly PropertyChangedEventArgs FilterViewModelCommand = new PropertyChangedEventArgs("FilterViewModelCommand");
        internal static readonly PropertyChangedEventArgs FirePromoCodePopupCommand = new PropertyChangedEventArgs("FirePromoCodePopupCommand");
        internal static readonly PropertyChangedEventArgs FirstSection = new PropertyChangedEventArgs("FirstSection");
        internal static readonly PropertyChangedEventArgs FlowDirection = new PropertyChangedEventArgs("FlowDirection");
        internal static readonly PropertyChangedEventArgs FlyoutItemSelectedCommand = new PropertyChangedEventArgs("FlyoutItemSelectedCommand");
        internal static readonly PropertyChangedEventArgs ForgetPasswordCommand = new PropertyChangedEventArgs("ForgetPasswordCommand");
        internal static readonly PropertyChangedEventArgs FrameBackground = new PropertyChangedEventArgs("FrameBackground");
        internal static readonly PropertyChangedEventArgs FrameBorderColor = new PropertyChangedEventArgs("FrameBorderColor");
        internal static readonly PropertyChangedEventArgs FullDegree = new PropertyChangedEventArgs("FullDegree");
        internal static readonly PropertyChangedEventArgs fullName = new PropertyChangedEventArgs("fullName");
        internal static readonly PropertyChangedEventArgs FullName = new PropertyChangedEventArgs("FullName");
        internal static readonly PropertyChangedEventArgs GameLandCommand = new PropertyChangedEventArgs("GameLandCommand");
        internal static readonly PropertyChangedEventArgs GameList = new PropertyChangedEventArgs("GameList");
        internal static readonly PropertyChangedEventArgs gender = new PropertyChangedEventArgs("gender");
        internal static readonly PropertyChangedEventArgs Gender = new PropertyChangedEventArgs("Gender");
        internal static readonly PropertyChangedEventArgs GendersViewModel = new PropertyChangedEventArgs("GendersViewModel");
        internal static readonly PropertyChangedEventArgs GetGenderCommand = new PropertyChangedEventArgs("GetGenderCommand");
        internal static readonly PropertyChangedEventArgs googleId = new PropertyChangedEventArgs("googleId");
        internal static readonly PropertyChangedEventArgs GoogleId = new PropertyChangedEventArgs("GoogleId");
        internal static readonly PropertyChangedEventArgs GoogleViewModel = new PropertyChangedEventArgs("GoogleViewModel");
        /// <summary>
        /// "governorate", "Governorate", "Governorates" and "GovernoratesViewModel" line up by the
        /// prefix rule and the lowercase-first tie: the two singular spellings tie with case
        /// ignored, then each longer name follows the shorter one it extends.
        /// </summary>
        internal static readonly PropertyChangedEventArgs governorate = new PropertyChangedEventArgs("governorate");
        internal static readonly PropertyChangedEventArgs Governorate = new PropertyChangedEventArgs("Governorate");
        internal static readonly PropertyChangedEventArgs Governorates = new PropertyChangedEventArgs("Governorates");
        internal static readonly PropertyChangedEventArgs GovernoratesViewModel = new PropertyChangedEventArgs("GovernoratesViewModel");
        internal static readonly PropertyChangedEventArgs gradeName = new PropertyChangedEventArgs("gradeName");
        internal static readonly PropertyChangedEventArgs GradeName = new PropertyChangedEventArgs("GradeName");
        /// <summary>
        /// An args object whose PropertyName is "H". It sorts after GradeName and before
        /// HeaderText, because the one-letter "h" is a prefix of "he".
        /// </summary>
        internal static readonly PropertyChangedEventArgs H = new PropertyChangedEventArgs("H");
        internal static readonly PropertyChangedEventArgs HeaderText = new PropertyChangedEventArgs("HeaderText");
        internal static readonly PropertyChangedEventArgs homeSection = new PropertyChangedEventArgs("homeSection");
        internal static readonly PropertyChangedEventArgs HomeSection = new PropertyChangedEventArgs("HomeSection");
        internal static readonly PropertyChangedEventArgs IconBackground = new PropertyChangedEventArgs("IconBackground");
        internal static readonly PropertyChangedEventArgs IconOfList = new PropertyChangedEventArgs("IconOfList");
        internal static readonly PropertyChangedEventArgs IconOfSlider = new PropertyChangedEventArgs("IconOfSlider");
        /// <summary>
        /// "Id" and "Id1" are separate entries. The digit makes the second a different name, and
        /// the shorter one comes first because it is a prefix of the longer.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Id = new PropertyChangedEventArgs("Id");
        internal static readonly PropertyChangedEventArgs Id1 = new PropertyChangedEventArgs("Id1");
        internal static readonly PropertyChangedEventArgs Image = new PropertyChangedEventArgs("Image");
        internal static readonly PropertyChangedEventArgs ImageExtension = new PropertyChangedEventArgs("ImageExtension");
        internal static readonly PropertyChangedEventArgs ImageSource = new PropertyChangedEventArgs("ImageSource");
        /// <summary>
        /// "img" follows "ImageSource" rather than preceding it: both start with "im", and the
        /// third letters g and a put the Image names first.
        /// </summary>
        internal static readonly PropertyChangedEventArgs img = new PropertyChangedEventArgs("img");
        internal static readonly PropertyChangedEventArgs infoColor = new PropertyChangedEventArgs("infoColor");
        internal static readonly PropertyChangedEventArgs Instance = new PropertyChangedEventArgs("Instance");
        internal static readonly PropertyChangedEventArgs InvitationId = new PropertyChangedEventArgs("InvitationId");
        internal static readonly PropertyChangedEventArgs InviteNewClassCommand = new PropertyChangedEventArgs("InviteNewClassCommand");
        internal static readonly PropertyChangedEventArgs InviteRelatedKidCommand = new PropertyChangedEventArgs("InviteRelatedKidCommand");
        internal static readonly PropertyChangedEventArgs IsActive = new PropertyChangedEventArgs("IsActive");
        internal static readonly PropertyChangedEventArgs IsBusy = new PropertyChangedEventArgs("IsBusy");
        internal static readonly PropertyChangedEventArgs IsChecked = new PropertyChangedEventArgs("IsChecked");
        internal static readonly PropertyChangedEventArgs IsConnected = new PropertyChangedEventArgs("IsConnected");
        internal static readonly PropertyChangedEventArgs IsCorrectAnswer = new PropertyChangedEventArgs("IsCorrectAnswer");
        /// <summary>
        /// "IsFinisihed" is stored with the letters exactly as they appear, so a PropertyName check
        /// must use this spelling to match.
        /// </summary>
        internal static readonly PropertyChangedEventArgs IsFinisihed = new PropertyChangedEventArgs("IsFinisihed");
        internal static readonly PropertyChangedEventArgs IsFirstIndex = new PropertyChangedEventArgs("IsFirstIndex");
        internal static readonly PropertyChangedEventArgs IsQuizLOUpdated = new PropertyChangedEventArgs("IsQuizLOUpdated");
        internal static readonly PropertyChangedEventArgs IsQuizSubmit = new PropertyChangedEventArgs("IsQuizSubmit");
        internal static readonly PropertyChangedEventArgs IsSelected = new PropertyChangedEventArgs("IsSelected");
        internal static readonly PropertyChangedEventArgs IsValid = new PropertyChangedEventArgs("IsValid");
        internal static readonly PropertyChangedEventArgs IsValidationEnabled = new PropertyChangedEventArgs("IsValidationEnabled");
        internal static readonly PropertyChangedEventArgs IsVisible = new PropertyChangedEventArgs("IsVisible");
        internal static readonly PropertyChangedEventArgs JoyInfoNavigatingCommand = new PropertyChangedEventArgs("JoyInfoNavigatingCommand");
        internal static readonly PropertyChangedEventArgs JoySchoolCommand = new PropertyChangedEventArgs("JoySchoolCommand");
        internal static readonly PropertyChangedEventArgs JoyViewInfoLabelVisibility = new PropertyChangedEventArgs("JoyViewInfoLabelVisibility");
        internal static readonly PropertyChangedEventArgs KnldBank = new PropertyChangedEventArgs("KnldBank");
        internal static readonly PropertyChangedEventArgs LabelColumnAlignment = new PropertyChangedEventArgs("LabelColumnAlignment");
        /// <summary>
        /// "LastIndexQuizFinish" and "LastIndexQuizFinishCommand" are distinct. Choosing the
        /// shorter one when the Command member changed reports the wrong name, even though one
        /// string is a prefix of the other.
        /// </summary>
        internal static readonly PropertyChangedEventArgs LastIndexQuizFinish = new PropertyChangedEventArgs("LastIndexQuizFinish");
        internal static readonly PropertyChangedEventArgs LastIndexQuizFinishCommand = new PropertyChangedEventArgs("LastIndexQuizFinishCommand");
        internal static readonly PropertyChangedEventArgs LaterSubjectsCommand = new PropertyChangedEventArgs("LaterSubjectsCommand");
        internal static readonly PropertyChangedEventArgs LessonId = new PropertyChangedEventArgs("LessonId");
        internal static readonly PropertyChangedEventArgs LessonName = new PropertyChangedEventArgs("LessonName");
        internal static readonly PropertyChangedEventArgs LessonNo = new PropertyChangedEventArgs("LessonNo");
        internal static readonly PropertyChangedEventArgs LessonPoints = new PropertyChangedEventArgs("LessonPoints");
        internal static readonly PropertyChangedEventArgs LessonsCommand = new PropertyChangedEventArgs("LessonsCommand");
        internal static readonly PropertyChangedEventArgs ListUnit = new PropertyChangedEventArgs("ListUnit");
        /// <summary>
        /// "LMS_UpdateUserProfile" mixes capitals and an underscore. It sorts after "ListUnit"
        /// because, ignoring case, "lm" is greater than "li".
        /// </summary>
        internal static readonly PropertyChangedEventArgs LMS_UpdateUserProfile = new PropertyChangedEventArgs("LMS_UpdateUserProfile");
        /// <summary>
        /// The lo entries show the ordering in detail. With case ignored, "loa" (loadingService)
        /// &lt; "loc" (LOCodeFromNavigation) &lt; "lof" (LOFlowDirection) &lt; "logi"
        /// (LoginCommand) &lt; "logo" (LogoutCommand) &lt; "loid" (LOId) &lt; "loin"
        /// (loInsertResponse) &lt; "loit" (LOItemNavigateCommand).
        /// </summary>
        internal static readonly PropertyChangedEventArgs loadingService = new PropertyChangedEventArgs("loadingService");
        internal static readonly PropertyChangedEventArgs LOCodeFromNavigation = new PropertyChangedEventArgs("LOCodeFromNavigation");
        internal static readonly PropertyChangedEventArgs LOFlowDirection = new PropertyChangedEventArgs("LOFlowDirection");
        internal static readonly PropertyChangedEventArgs LoginCommand = new PropertyChangedEventArgs("LoginCommand");
        internal static readonly PropertyChangedEventArgs LogoutCommand = new PropertyChangedEventArgs("LogoutCommand");
        internal static readonly PropertyChangedEventArgs LOId = new PropertyChangedEventArgs("LOId");
        internal static readonly PropertyChangedEventArgs loInsertResponse = new PropertyChangedEventArgs("loInsertResponse");
        internal static readonly PropertyChangedEventArgs LOItemNavigateCommand = new PropertyChangedEventArgs("LOItemNavigateCommand");
        internal static readonly PropertyChangedEventArgs MenuCommand = new PropertyChangedEventArgs("MenuCommand");
        internal static readonly PropertyChangedEventArgs MicrosoftId = new PropertyChangedEventArgs("MicrosoftId");
        internal static readonly PropertyChangedEventArgs MicrosoftViewModel = new PropertyChangedEventArgs("MicrosoftViewModel");
        internal static readonly PropertyChangedEventArgs MobileNetworkViewModel = new PropertyChangedEventArgs("MobileNetworkViewModel");
        internal static readonly PropertyChangedEventArgs mobileNumber = new PropertyChangedEventArgs("mobileNumber");
        internal static readonly PropertyChangedEventArgs MobileNumber = new PropertyChangedEventArgs("MobileNumber");
        internal static readonly PropertyChangedEventArgs MobileOperator = new PropertyChangedEventArgs("MobileOperator");
        internal static readonly PropertyChangedEventArgs MobileOperatorList = new PropertyChangedEventArgs("MobileOperatorList");
        /// <summary>
        /// "msisdn" is all lowercase and sorts after MobileOperatorList because s is greater than
        /// o. No capitalized twin exists.
        /// </summary>
        internal static readonly PropertyChangedEventArgs msisdn = new PropertyChangedEventArgs("msisdn");
        internal static readonly PropertyChangedEventArgs Name = new PropertyChangedEventArgs("Name");
        internal static readonly PropertyChangedEventArgs NavigatebackCommand = new PropertyChangedEventArgs("NavigatebackCommand");
        internal static readonly PropertyChangedEventArgs NavigateCommand = new PropertyChangedEventArgs("NavigateCommand");
        internal static readonly PropertyChangedEventArgs NavigateToSubscribePageCommand = new PropertyChangedEventArgs("NavigateToSubscribePageCommand");
        internal static readonly PropertyChangedEventArgs NavigationService = new PropertyChangedEventArgs("NavigationService");
        /// <summary>
        /// Password-related names such as NewPasswordHash, OldPassword and OldPasswordHash are
        /// cached here as names only. None of these objects holds a password or hash value, only
        /// the text of the property name.
        /// </summary>
        internal static readonly PropertyChangedEventArgs NewPasswordHash = new PropertyChangedEventArgs("NewPasswordHash");
        internal static readonly PropertyChangedEventArgs NextArrowShow = new PropertyChangedEventArgs("NextArrowShow");
        internal static readonly PropertyChangedEventArgs NextQuestionCommand = new PropertyChangedEventArgs("NextQuestionCommand");
        internal static readonly PropertyChangedEventArgs Notifications = new PropertyChangedEventArgs("Notifications");
        internal static readonly PropertyChangedEventArgs Numeral = new PropertyChangedEventArgs("Numeral");
        internal static readonly PropertyChangedEventArgs OfferId = new PropertyChangedEventArgs("OfferId");
        internal static readonly PropertyChangedEventArgs OldPassword = new PropertyChangedEventArgs("OldPassword");
        internal static readonly PropertyChangedEventArgs OldPasswordHash = new PropertyChangedEventArgs("OldPasswordHash");
        internal static readonly PropertyChangedEventArgs OldSubjectList = new PropertyChangedEventArgs("OldSubjectList");
        internal static readonly PropertyChangedEventArgs OldValue = new PropertyChangedEventArgs("OldValue");
        internal static readonly PropertyChangedEventArgs OnAttachementCommand = new PropertyChangedEventArgs("OnAttachementCommand");
        /// <summary>
        /// "OnAvatarSelectedCommmand" has three m's in both places. Like the other Commmand
        /// entries, its string is what a listener receives, letter for letter.
        /// </summary>
        internal static readonly PropertyChangedEventArgs OnAvatarSelectedCommmand = new PropertyChangedEventArgs("OnAvatarSelectedCommmand");
        internal static readonly PropertyChangedEventArgs OnChangeAvatarCommand = new PropertyChangedEventArgs("OnChangeAvatarCommand");
        internal static readonly PropertyChangedEventArgs OnChangeEmailCommand = new PropertyChangedEventArgs("OnChangeEmailCommand");
        internal static readonly PropertyChangedEventArgs OnChangeMobileCommand = new PropertyChangedEventArgs("OnChangeMobileCommand");
        internal static readonly PropertyChangedEventArgs OnChangePasswordCommand = new PropertyChangedEventArgs("OnChangePasswordCommand");
        internal static readonly PropertyChangedEventArgs OnClassSelectedCommand = new PropertyChangedEventArgs("OnClassSelectedCommand");
        internal static readonly PropertyChangedEventArgs OnCountryCheckedCommand = new PropertyChangedEventArgs("OnCountryCheckedCommand");
        internal static readonly PropertyChangedEventArgs OnCreateNewClassCommand = new PropertyChangedEventArgs("OnCreateNewClassCommand");
        internal static readonly PropertyChangedEventArgs OnCreateQuizCommand = new PropertyChangedEventArgs("OnCreateQuizCommand");
        internal static readonly PropertyChangedEventArgs OnEmailEditCommand = new PropertyChangedEventArgs("OnEmailEditCommand");
        internal static readonly PropertyChangedEventArgs OnFacebookJoinCommand = new PropertyChangedEventArgs("OnFacebookJoinCommand");
        internal static readonly PropertyChangedEventArgs OnFacebookRemoveCommand = new PropertyChangedEventArgs("OnFacebookRemoveCommand");
        internal static readonly PropertyChangedEventArgs OnFilterTermSelectedCommand = new PropertyChangedEventArgs("OnFilterTermSelectedCommand");
        internal static readonly PropertyChangedEventArgs OnGoogleJoinCommand = new PropertyChangedEventArgs("OnGoogleJoinCommand");
        internal static readonly PropertyChangedEventArgs OnGoogleRemoveCommand = new PropertyChangedEventArgs("OnGoogleRemoveCommand");
        internal static readonly PropertyChangedEventArgs OnLessonSelectedCommand = new PropertyChangedEventArgs("OnLessonSelectedCommand");
        internal static readonly PropertyChangedEventArgs OnlineTerms = new PropertyChangedEventArgs("OnlineTerms");
        internal static readonly PropertyChangedEventArgs OnlineUserSubject = new PropertyChangedEventArgs("OnlineUserSubject");
        internal static readonly PropertyChangedEventArgs OnLoginWithFacebookCommand = new PropertyChangedEventArgs("OnLoginWithFacebookCommand");
        internal static readonly PropertyChangedEventArgs OnLoginWithGoogleCommand = new PropertyChangedEventArgs("OnLoginWithGoogleCommand");
        internal static readonly PropertyChangedEventArgs OnLoginWithMicrosoftCommand = new PropertyChangedEventArgs("OnLoginWithMicrosoftCommand");
        internal static readonly PropertyChangedEventArgs OnMicrosoftJoinCommand = new PropertyChangedEventArgs("OnMicrosoftJoinCommand");
        internal static readonly PropertyChangedEventArgs OnMicrosoftRemoveCommand = new PropertyChangedEventArgs("OnMicrosoftRemoveCommand");
        internal static readonly PropertyChangedEventArgs OnPasswordEditCommand = new PropertyChangedEventArgs("OnPasswordEditCommand");
        internal static readonly PropertyChangedEventArgs OnRegisterCommand = new PropertyChangedEventArgs("OnRegisterCommand");
        internal static readonly PropertyChangedEventArgs OnSelectClassesCommand = new PropertyChangedEventArgs("OnSelectClassesCommand");
        internal static readonly PropertyChangedEventArgs OnSelectedAssigmentCommand = new PropertyChangedEventArgs("OnSelectedAssigmentCommand");
        internal static readonly PropertyChangedEventArgs OnSelectedQuizCommand = new PropertyChangedEventArgs("OnSelectedQuizCommand");
        internal static readonly PropertyChangedEventArgs OnSelectedSubjectCommand = new PropertyChangedEventArgs("OnSelectedSubjectCommand");
        internal static readonly PropertyChangedEventArgs OnSelectLessonCommand = new PropertyChangedEventArgs("OnSelectLessonCommand");
        internal static readonly PropertyChangedEventArgs OnSkipUpdateCommand = new PropertyChangedEventArgs("OnSkipUpdateCommand");
        /// <summary>
        /// "OnSubjectSelectedCommand" and "OnSubjectSelectedCommmand" differ by one m and are two
        /// separate objects. The shorter one sorts first because, after "command", it ends where
        /// the other goes on with another m.
        /// </summary>
        internal static readonly PropertyChangedEventArgs OnSubjectSelectedCommand = new PropertyChangedEventArgs("OnSubjectSelectedCommand");
        internal static readonly PropertyChangedEventArgs OnSubjectSelectedCommmand = new PropertyChangedEventArgs("OnSubjectSelectedCommmand");
        internal static readonly PropertyChangedEventArgs OnSuccessEdit = new PropertyChangedEventArgs("OnSuccessEdit");
        /// <summary>
        /// "OnSupportedYearSelected" and "OnSupportedYearSelectedCommand" are distinct names. The
        /// first is a prefix of the second and so is listed first.
        /// </summary>
        internal static readonly PropertyChangedEventArgs OnSupportedYearSelected = new PropertyChangedEventArgs("OnSupportedYearSelected");
        internal static readonly PropertyChangedEventArgs OnSupportedYearSelectedCommand = new PropertyChangedEventArgs("OnSupportedYearSelectedCommand");
        internal static readonly PropertyChangedEventArgs OnUpdateCommand = new PropertyChangedEventArgs("OnUpdateCommand");
        internal static readonly PropertyChangedEventArgs OnUpdateProfileCommand = new PropertyChangedEventArgs("OnUpdateProfileCommand");
        /// <summary>
        /// "operationStatusCode" precedes "OperatorsChangedCommand": both start "operat", and then
        /// i comes before o. The lowercase first letter of the former plays no part.
        /// </summary>
        internal static readonly PropertyChangedEventArgs operationStatusCode = new PropertyChangedEventArgs("operationStatusCode");
        internal static readonly PropertyChangedEventArgs OperatorsChangedCommand = new PropertyChangedEventArgs("OperatorsChangedCommand");
        internal static readonly PropertyChangedEventArgs OtherRewardPointsMaxValue = new PropertyChangedEventArgs("OtherRewardPointsMaxValue");
        internal static readonly PropertyChangedEventArgs OtherRewardPointsValue = new PropertyChangedEventArgs("OtherRewardPointsValue");
        internal static readonly PropertyChangedEventArgs PageDialog = new PropertyChangedEventArgs("PageDialog");
        internal static readonly PropertyChangedEventArgs Param = new PropertyChangedEventArgs("Param");
        /// <summary>
        /// "ParentGuid" and "ParentGuideCommand" are separate. The first is a prefix of the second
        /// up to "parentguid", so it comes first. ParentId and parentId then follow as a case-only
        /// pair.
        /// </summary>
        internal static readonly PropertyChangedEventArgs ParentGuid = new PropertyChangedEventArgs("ParentGuid");
        internal static readonly PropertyChangedEventArgs ParentGuideCommand = new PropertyChangedEventArgs("ParentGuideCommand");
        internal static readonly PropertyChangedEventArgs parentId = new PropertyChangedEventArgs("parentId");
        internal static readonly PropertyChangedEventArgs ParentId = new PropertyChangedEventArgs("ParentId");
        internal static readonly PropertyChangedEventArgs ParentName = new PropertyChangedEventArgs("ParentName");
        internal static readonly PropertyChangedEventArgs Password = new PropertyChangedEventArgs("Password");
        internal static readonly PropertyChangedEventArgs passwordHash = new PropertyChangedEventArgs("passwordHash");
        internal static readonly PropertyChangedEventArgs PasswordHash = new PropertyChangedEventArgs("PasswordHash");
        internal static readonly PropertyChangedEventArgs PauseA = new PropertyChangedEventArgs("PauseA");
        internal static readonly PropertyChangedEventArgs PaymentList = new PropertyChangedEventArgs("PaymentList");
        internal static readonly PropertyChangedEventArgs PaymentOptionList = new PropertyChangedEventArgs("PaymentOptionList");
        internal static readonly PropertyChangedEventArgs PickFileCommand = new PropertyChangedEventArgs("PickFileCommand");
        internal static readonly PropertyChangedEventArgs PlanMonth = new PropertyChangedEventArgs("PlanMonth");
        internal static readonly PropertyChangedEventArgs PolicyPopupCommand = new PropertyChangedEventArgs("PolicyPopupCommand");
        internal static readonly PropertyChangedEventArgs Premium = new PropertyChangedEventArgs("Premium");
        internal static readonly PropertyChangedEventArgs PreviousArrowShow = new PropertyChangedEventArgs("PreviousArrowShow");
        internal static readonly PropertyChangedEventArgs PrizeNavigateCommand = new PropertyChangedEventArgs("PrizeNavigateCommand");
        internal static readonly PropertyChangedEventArgs PrizesName = new PropertyChangedEventArgs("PrizesName");
        internal static readonly PropertyChangedEventArgs ProductID = new PropertyChangedEventArgs("ProductID");
        internal static readonly PropertyChangedEventArgs ProductName = new PropertyChangedEventArgs("ProductName");
        internal static readonly PropertyChangedEventArgs ProductOffers = new PropertyChangedEventArgs("ProductOffers");
        internal static readonly PropertyChangedEventArgs ProductOfferViewModel = new PropertyChangedEventArgs("ProductOfferViewModel");
        internal static readonly PropertyChangedEventArgs ProductPrice = new PropertyChangedEventArgs("ProductPrice");
        internal static readonly PropertyChangedEventArgs ProductStatement = new PropertyChangedEventArgs("ProductStatement");
        internal static readonly PropertyChangedEventArgs Progress = new PropertyChangedEventArgs("Progress");
        internal static readonly PropertyChangedEventArgs ProgressInSubjectCommand = new PropertyChangedEventArgs("ProgressInSubjectCommand");
        internal static readonly PropertyChangedEventArgs ProgressPercentage = new PropertyChangedEventArgs("ProgressPercentage");
        internal static readonly PropertyChangedEventArgs PromoCode = new PropertyChangedEventArgs("PromoCode");
        internal static readonly PropertyChangedEventArgs PromoCodeCommand = new PropertyChangedEventArgs("PromoCodeCommand");
        internal static readonly PropertyChangedEventArgs PromoViewModel = new PropertyChangedEventArgs("PromoViewModel");
        internal static readonly PropertyChangedEventArgs QANo = new PropertyChangedEventArgs("QANo");
        internal static readonly PropertyChangedEventArgs QuestionIterator = new PropertyChangedEventArgs("QuestionIterator");
        internal static readonly PropertyChangedEventArgs QuizDegree = new PropertyChangedEventArgs("QuizDegree");
        internal static readonly PropertyChangedEventArgs QuizedCommand = new PropertyChangedEventArgs("QuizedCommand");
        internal static readonly PropertyChangedEventArgs QuizesExamsDetailsCommand = new PropertyChangedEventArgs("QuizesExamsDetailsCommand");
        internal static readonly PropertyChangedEventArgs QuizFinishCommand = new PropertyChangedEventArgs("QuizFinishCommand");
        internal static readonly PropertyChangedEventArgs QuizOrHomeworkId = new PropertyChangedEventArgs("QuizOrHomeworkId");
        internal static readonly PropertyChangedEventArgs QuizStatus = new PropertyChangedEventArgs("QuizStatus");
        internal static readonly PropertyChangedEventArgs QuizUserId = new PropertyChangedEventArgs("QuizUserId");
        internal static readonly PropertyChangedEventArgs RecentLessonCommand = new PropertyChangedEventArgs("RecentLessonCommand");
        internal static readonly PropertyChangedEventArgs ReciverId = new PropertyChangedEventArgs("ReciverId");
        internal static readonly PropertyChangedEventArgs ReciverName = new PropertyChangedEventArgs("ReciverName");
        internal static readonly PropertyChangedEventArgs RefereshIntializeCommand = new PropertyChangedEventArgs("RefereshIntializeCommand");
        internal static readonly PropertyChangedEventArgs RefreshCommand = new PropertyChangedEventArgs("RefreshCommand");
        internal static readonly PropertyChangedEventArgs RefreshSubmitCommand = new PropertyChangedEventArgs("RefreshSubmitCommand");
        internal static readonly PropertyChangedEventArgs RegisterCommand = new PropertyChangedEventArgs("RegisterCommand");
        internal static readonly PropertyChangedEventArgs RegisterKidCommand = new PropertyChangedEventArgs("RegisterKidCommand");
        internal static readonly PropertyChangedEventArgs RegisterRelatedKidCommand = new PropertyChangedEventArgs("RegisterRelatedKidCommand");
        internal static readonly PropertyChangedEventArgs RejectCommand = new PropertyChangedEventArgs("RejectCommand");
        internal static readonly PropertyChangedEventArgs ReleaseCommand = new PropertyChangedEventArgs("ReleaseCommand");
        internal static readonly PropertyChangedEventArgs ReloadDataCommand = new PropertyChangedEventArgs("ReloadDataCommand");
        internal static readonly PropertyChangedEventArgs RemoveCommand = new PropertyChangedEventArgs("RemoveCommand");
        internal static readonly PropertyChangedEventArgs RemoveStudentCommand = new PropertyChangedEventArgs("RemoveStudentCommand");
        internal static readonly PropertyChangedEventArgs RemoveSubjectCommand = new PropertyChangedEventArgs("RemoveSubjectCommand");
        internal static readonly PropertyChangedEventArgs ReplyAssAttachment = new PropertyChangedEventArgs("ReplyAssAttachment");
        internal static readonly PropertyChangedEventArgs ReplyAssDescription = new PropertyChangedEventArgs("ReplyAssDescription");
        internal static readonly PropertyChangedEventArgs ReplyCommand = new PropertyChangedEventArgs("ReplyCommand");
        internal static readonly PropertyChangedEventArgs ReplyComment = new PropertyChangedEventArgs("ReplyComment");
        internal static readonly PropertyChangedEventArgs ReplyDate = new PropertyChangedEventArgs("ReplyDate");
        internal static readonly PropertyChangedEventArgs ReportsCommand = new PropertyChangedEventArgs("ReportsCommand");
        internal static readonly PropertyChangedEventArgs RequestNewQuizCommand = new PropertyChangedEventArgs("RequestNewQuizCommand");
        internal static readonly PropertyChangedEventArgs ResendEmailCommand = new PropertyChangedEventArgs("ResendEmailCommand");
        internal static readonly PropertyChangedEventArgs ResendSMSCommand = new PropertyChangedEventArgs("ResendSMSCommand");
        internal static readonly PropertyChangedEventArgs ResendVerificationPinCommand = new PropertyChangedEventArgs("ResendVerificationPinCommand");
        internal static readonly PropertyChangedEventArgs ResetPasswordCommand = new PropertyChangedEventArgs("ResetPasswordCommand");
        internal static readonly PropertyChangedEventArgs Response = new PropertyChangedEventArgs("Response");
        internal static readonly PropertyChangedEventArgs ResumeA = new PropertyChangedEventArgs("ResumeA");
        /// <summary>
        /// "ReTryCommand" and "RetryFirstCallCommand" are compared as "retrycommand" and
        /// "retryfirstcallcommand". The inner capital T is ignored, and c before f decides the
        /// order.
        /// </summary>
        internal static readonly PropertyChangedEventArgs ReTryCommand = new PropertyChangedEventArgs("ReTryCommand");
        internal static readonly PropertyChangedEventArgs RetryFirstCallCommand = new PropertyChangedEventArgs("RetryFirstCallCommand");
        internal static readonly PropertyChangedEventArgs ReviewNextQuestionCommand = new PropertyChangedEventArgs("ReviewNextQuestionCommand");
        internal static readonly PropertyChangedEventArgs ReviewPreviousQuestionCommand = new PropertyChangedEventArgs("ReviewPreviousQuestionCommand");
        internal static readonly PropertyChangedEventArgs RightToLeft = new PropertyChangedEventArgs("RightToLeft");
        internal static readonly PropertyChangedEventArgs Role = new PropertyChangedEventArgs("Role");
        internal static readonly PropertyChangedEventArgs RoleCommand = new PropertyChangedEventArgs("RoleCommand");
        internal static readonly PropertyChangedEventArgs SearchBySubjectCommand = new PropertyChangedEventArgs("SearchBySubjectCommand");
        internal static readonly PropertyChangedEventArgs SearchByTeacherCommand = new PropertyChangedEventArgs("SearchByTeacherCommand");
        internal static readonly PropertyChangedEventArgs SearchForClassCommand = new PropertyChangedEventArgs("SearchForClassCommand");
        internal static readonly PropertyChangedEventArgs SearchForKidCommand = new PropertyChangedEventArgs("SearchForKidCommand");
        internal static readonly PropertyChangedEventArgs SecondSection = new PropertyChangedEventArgs("SecondSection");
        internal static readonly PropertyChangedEventArgs SelectAssignmentCommand = new PropertyChangedEventArgs("SelectAssignmentCommand");
        internal static readonly PropertyChangedEventArgs SelectAvatarCommand = new PropertyChangedEventArgs("SelectAvatarCommand");
        internal static readonly PropertyChangedEventArgs SelectChoiceItemCommand = new PropertyChangedEventArgs("SelectChoiceItemCommand");
        internal static readonly PropertyChangedEventArgs SelectedActivityCommand = new PropertyChangedEventArgs("SelectedActivityCommand");
        internal static readonly PropertyChangedEventArgs SelectedAvatarCommand = new PropertyChangedEventArgs("SelectedAvatarCommand");
        internal static readonly PropertyChangedEventArgs SelectedClassChangedCommand = new PropertyChangedEventArgs("SelectedClassChangedCommand");
        internal static readonly PropertyChangedEventArgs SelectedFilterChangedCommand = new PropertyChangedEventArgs("SelectedFilterChangedCommand");
        /// <summary>
        /// "SelectedgenderCommand" has a lowercase g but sorts among the Selected names by letters
        /// alone: "selectedge" comes before "selectedgo" (SelectedGovernorate) because e precedes
        /// o.
        /// </summary>
        internal static readonly PropertyChangedEventArgs SelectedgenderCommand = new PropertyChangedEventArgs("SelectedgenderCommand");
        internal static readonly PropertyChangedEventArgs SelectedGovernorate = new PropertyChangedEventArgs("SelectedGovernorate");
        internal static readonly PropertyChangedEventArgs SelectedIndexChangedCommand = new PropertyChangedEventArgs("SelectedIndexChangedCommand");
        internal static readonly PropertyChangedEventArgs SelectedLessonCommand = new PropertyChangedEventArgs("SelectedLessonCommand");
        internal static readonly PropertyChangedEventArgs SelectedStudentCommand = new PropertyChangedEventArgs("SelectedStudentCommand");
        /// <summary>
        /// "selectedstudingYear" and "SelectedStudingYear" are a case-only pair. They are two
        /// objects and two PropertyName strings, and the lowercase spelling is placed first.
        /// </summary>
        internal static readonly PropertyChangedEventArgs selectedstudingYear = new PropertyChangedEventArgs("selectedstudingYear");
        internal static readonly PropertyChangedEventArgs SelectedStudingYear = new PropertyChangedEventArgs("SelectedStudingYear");
        internal static readonly PropertyChangedEventArgs SelectedSubjectChangedCommand = new PropertyChangedEventArgs("SelectedSubjectChangedCommand");
        internal static readonly PropertyChangedEventArgs SelectedSubjectCommand = new PropertyChangedEventArgs("SelectedSubjectCommand");
        internal static readonly PropertyChangedEventArgs SelectedTerm = new PropertyChangedEventArgs("SelectedTerm");
        internal static readonly PropertyChangedEventArgs SelectGenderCommand = new PropertyChangedEventArgs("SelectGenderCommand");
        internal static readonly PropertyChangedEventArgs SelectGovernorateCommand = new PropertyChangedEventArgs("SelectGovernorateCommand");
        internal static readonly PropertyChangedEventArgs SelectionTerm = new PropertyChangedEventArgs("SelectionTerm");
        internal static readonly PropertyChangedEventArgs SelectLOItemCommand = new PropertyChangedEventArgs("SelectLOItemCommand");
        internal static readonly PropertyChangedEventArgs SelectNewQuizCommand = new PropertyChangedEventArgs("SelectNewQuizCommand");
        internal static readonly PropertyChangedEventArgs SelectOperatorOptionCommand = new PropertyChangedEventArgs("SelectOperatorOptionCommand");
        internal static readonly PropertyChangedEventArgs SelectPaymentCommand = new PropertyChangedEventArgs("SelectPaymentCommand");
        internal static readonly PropertyChangedEventArgs SelectPaymentOptionCommand = new PropertyChangedEventArgs("SelectPaymentOptionCommand");
        internal static readonly PropertyChangedEventArgs SelectProductOfferOptionCommand = new PropertyChangedEventArgs("SelectProductOfferOptionCommand");
        internal static readonly PropertyChangedEventArgs SelectQuizCommand = new PropertyChangedEventArgs("SelectQuizCommand");
        internal static readonly PropertyChangedEventArgs SelectStudyingYearCommand = new PropertyChangedEventArgs("SelectStudyingYearCommand");
        internal static readonly PropertyChangedEventArgs SelectTermCommand = new PropertyChangedEventArgs("SelectTermCommand");
        internal static readonly PropertyChangedEventArgs SelectYOBCommand = new PropertyChangedEventArgs("SelectYOBCommand");
        /// <summary>
        /// "sendEmail" and "SendEmail" are separate objects. "signature" later is lowercase with no
        /// twin, so only that exact spelling has an entry.
        /// </summary>
        internal static readonly PropertyChangedEventArgs sendEmail = new PropertyChangedEventArgs("sendEmail");
        internal static readonly PropertyChangedEventArgs SendEmail = new PropertyChangedEventArgs("SendEmail");
        internal static readonly PropertyChangedEventArgs SenderId = new PropertyChangedEventArgs("SenderId");
        internal static readonly PropertyChangedEventArgs SenderName = new PropertyChangedEventArgs("SenderName");
        internal static readonly PropertyChangedEventArgs SendMessageCommand = new PropertyChangedEventArgs("SendMessageCommand");
        internal static readonly PropertyChangedEventArgs SettingsService = new PropertyChangedEventArgs("SettingsService");
        internal static readonly PropertyChangedEventArgs ShowAvatarsCommand = new PropertyChangedEventArgs("ShowAvatarsCommand");
        internal static readonly PropertyChangedEventArgs ShowHintCommand = new PropertyChangedEventArgs("ShowHintCommand");
        internal static readonly PropertyChangedEventArgs ShowRemove = new PropertyChangedEventArgs("ShowRemove");
        internal static readonly PropertyChangedEventArgs signature = new PropertyChangedEventArgs("signature");
        internal static readonly PropertyChangedEventArgs SkipCommand = new PropertyChangedEventArgs("SkipCommand");
        internal static readonly PropertyChangedEventArgs SocialMedialViewModel = new PropertyChangedEventArgs("SocialMedialViewModel");
        /// <summary>
        /// "SStartDate" and "StartDate" are different strings. The doubled S sorts the first after
        /// "SocialMedialViewModel" because "ss" comes after "so" and before "st".
        /// </summary>
        internal static readonly PropertyChangedEventArgs SStartDate = new PropertyChangedEventArgs("SStartDate");
        internal static readonly PropertyChangedEventArgs StageYears = new PropertyChangedEventArgs("StageYears");
        internal static readonly PropertyChangedEventArgs StartDate = new PropertyChangedEventArgs("StartDate");
        internal static readonly PropertyChangedEventArgs StartQuizCommand = new PropertyChangedEventArgs("StartQuizCommand");
        internal static readonly PropertyChangedEventArgs StatisticsCommand = new PropertyChangedEventArgs("StatisticsCommand");
        internal static readonly PropertyChangedEventArgs StatisticsNavigationgCommand = new PropertyChangedEventArgs("StatisticsNavigationgCommand");
        internal static readonly PropertyChangedEventArgs Status = new PropertyChangedEventArgs("Status");
        internal static readonly PropertyChangedEventArgs StayAfterWarningCommand = new PropertyChangedEventArgs("StayAfterWarningCommand");
        internal static readonly PropertyChangedEventArgs StudentActivityCommand = new PropertyChangedEventArgs("StudentActivityCommand");
        internal static readonly PropertyChangedEventArgs StudentActivityId = new PropertyChangedEventArgs("StudentActivityId");
        internal static readonly PropertyChangedEventArgs StudentAnalyticsCommand = new PropertyChangedEventArgs("StudentAnalyticsCommand");
        internal static readonly PropertyChangedEventArgs StudentCount = new PropertyChangedEventArgs("StudentCount");
        internal static readonly PropertyChangedEventArgs StudentDegree = new PropertyChangedEventArgs("StudentDegree");
        internal static readonly PropertyChangedEventArgs StudentDetailsCommand = new PropertyChangedEventArgs("StudentDetailsCommand");
        internal static readonly PropertyChangedEventArgs StudentId = new PropertyChangedEventArgs("StudentId");
        internal static readonly PropertyChangedEventArgs StudentName = new PropertyChangedEventArgs("StudentName");
        internal static readonly PropertyChangedEventArgs StudentNo = new PropertyChangedEventArgs("StudentNo");
        internal static readonly PropertyChangedEventArgs StudentPoints = new PropertyChangedEventArgs("StudentPoints");
        /// <summary>
        /// Three similar names coexist: "studingYear", "StudingYear" and "StudyingYear". The first
        /// two tie when case is ignored. The third differs by the letter y, so "studi" &lt; "study"
        /// places it after both.
        /// </summary>
        internal static readonly PropertyChangedEventArgs studingYear = new PropertyChangedEventArgs("studingYear");
        internal static readonly PropertyChangedEventArgs StudingYear = new PropertyChangedEventArgs("StudingYear");
        internal static readonly PropertyChangedEventArgs StudyingYear = new PropertyChangedEventArgs("StudyingYear");
        internal static readonly PropertyChangedEventArgs StudyingYearViewModel = new PropertyChangedEventArgs("StudyingYearViewModel");
        internal static readonly PropertyChangedEventArgs Subject = new PropertyChangedEventArgs("Subject");
        internal static readonly PropertyChangedEventArgs SubjectChangedCommmand = new PropertyChangedEventArgs("SubjectChangedCommmand");
        internal static readonly PropertyChangedEventArgs SubjectChoiceCommand = new PropertyChangedEventArgs("SubjectChoiceCommand");
        internal static readonly PropertyChangedEventArgs SubjectColor = new PropertyChangedEventArgs("SubjectColor");
        internal static readonly PropertyChangedEventArgs SubjectFullName = new PropertyChangedEventArgs("SubjectFullName");
        internal static readonly PropertyChangedEventArgs SubjectId = new PropertyChangedEventArgs("SubjectId");
        internal static readonly PropertyChangedEventArgs SubjectIterator = new PropertyChangedEventArgs("SubjectIterator");
        internal static readonly PropertyChangedEventArgs SubjectName = new PropertyChangedEventArgs("SubjectName");
        internal static readonly PropertyChangedEventArgs SubjectNavigatingCommand = new PropertyChangedEventArgs("SubjectNavigatingCommand");
        internal static readonly PropertyChangedEventArgs SubjectPoints = new PropertyChangedEventArgs("SubjectPoints");
        internal static readonly PropertyChangedEventArgs SubjectProgress = new PropertyChangedEventArgs("SubjectProgress");
        internal static readonly PropertyChangedEventArgs SubjectRingColor = new PropertyChangedEventArgs("SubjectRingColor");
        internal static readonly PropertyChangedEventArgs SubjectsCommand = new PropertyChangedEventArgs("SubjectsCommand");
        internal static readonly PropertyChangedEventArgs SubjectScorePoints = new PropertyChangedEventArgs("SubjectScorePoints");
        internal static readonly PropertyChangedEventArgs SubjectScoreText = new PropertyChangedEventArgs("SubjectScoreText");
        internal static readonly PropertyChangedEventArgs SubjectTitleText = new PropertyChangedEventArgs("SubjectTitleText");
        internal static readonly PropertyChangedEventArgs Submit = new PropertyChangedEventArgs("Submit");
        internal static readonly PropertyChangedEventArgs SubmitFormCommand = new PropertyChangedEventArgs("SubmitFormCommand");
        internal static readonly PropertyChangedEventArgs Subscribed = new PropertyChangedEventArgs("Subscribed");
        internal static readonly PropertyChangedEventArgs SubscribedAlready = new PropertyChangedEventArgs("SubscribedAlready");
        /// <summary>
        /// "SubscribeNavigatingCommand" and "SubscribeNavigationgCommand" share the stem
        /// "subscribenavigati", and then n comes before o. They are two objects, and the text each
        /// reports is exactly the string shown.
        /// </summary>
        internal static readonly PropertyChangedEventArgs SubscribeNavigatingCommand = new PropertyChangedEventArgs("SubscribeNavigatingCommand");
        internal static readonly PropertyChangedEventArgs SubscribeNavigationgCommand = new PropertyChangedEventArgs("SubscribeNavigationgCommand");
        internal static readonly PropertyChangedEventArgs SupportedYearsViewModel = new PropertyChangedEventArgs("SupportedYearsViewModel");
        internal static readonly PropertyChangedEventArgs TeacherGuide = new PropertyChangedEventArgs("TeacherGuide");
        internal static readonly PropertyChangedEventArgs TeacherId = new PropertyChangedEventArgs("TeacherId");
        internal static readonly PropertyChangedEventArgs TeacherNavigatingCommand = new PropertyChangedEventArgs("TeacherNavigatingCommand");
        internal static readonly PropertyChangedEventArgs Term = new PropertyChangedEventArgs("Term");
        /// <summary>
        /// "term_id" sits between "Term" and "TermId". After lowercasing, the character after
        /// "term" is '_' (95) in one and 'i' (105) in the other, so the underscore name comes
        /// first. If letters were uppercased instead, 'I' (73) would put TermId ahead.
        /// </summary>
        internal static readonly PropertyChangedEventArgs term_id = new PropertyChangedEventArgs("term_id");
        internal static readonly PropertyChangedEventArgs TermId = new PropertyChangedEventArgs("TermId");
        internal static readonly PropertyChangedEventArgs TermName = new PropertyChangedEventArgs("TermName");
        /// <summary>
        /// "Terms" comes after "TermName": with case ignored, "terms" is compared with "termn", and
        /// s is greater than n. TermsOptionList follows because "Terms" is its prefix.
        /// </summary>
        internal static readonly PropertyChangedEventArgs Terms = new PropertyChangedEventArgs("Terms");
        internal static readonly PropertyChangedEventArgs TermsOptionList = new PropertyChangedEventArgs("TermsOptionList");
        internal static readonly PropertyChangedEventArgs Text = new PropertyChangedEventArgs("Text");
        internal static readonly PropertyChangedEventArgs TimeLineCommand = new PropertyChangedEventArgs("TimeLineCommand");
        /// <summary>
        /// "timerViewModel" and "TimerViewModel" are a case-only pair. "toggledMode" and
        /// "transactionId" further on are lowercase names without twins.
        /// </summary>
        internal static readonly PropertyChangedEventArgs timerViewModel = new PropertyChangedEventArgs("timerViewModel");
        internal static readonly PropertyChangedEventArgs TimerViewModel = new PropertyChangedEventArgs("TimerViewModel");
        internal static readonly PropertyChangedEventArgs Title = new PropertyChangedEventArgs("Title");
        internal static readonly PropertyChangedEventArgs toggledMode = new PropertyChangedEventArgs("toggledMode");
        internal static readonly PropertyChangedEventArgs TotalPoints = new PropertyChangedEventArgs("TotalPoints");
        internal static readonly PropertyChangedEventArgs transactionId = new PropertyChangedEventArgs("transactionId");
        /// <summary>
        /// "TTime" sorts after "transactionId" because, ignoring case, its second letter t is
        /// greater than r.
        /// </summary>
        internal static readonly PropertyChangedEventArgs TTime = new PropertyChangedEventArgs("TTime");
        internal static readonly PropertyChangedEventArgs UnitNo = new PropertyChangedEventArgs("UnitNo");
        internal static readonly PropertyChangedEventArgs UpdateAccountSetting = new PropertyChangedEventArgs("UpdateAccountSetting");
        internal static readonly PropertyChangedEventArgs UpdateCommand = new PropertyChangedEventArgs("UpdateCommand");
        internal static readonly PropertyChangedEventArgs UpdateEmailCommand = new PropertyChangedEventArgs("UpdateEmailCommand");
        internal static readonly PropertyChangedEventArgs UpdatePasswordCommand = new PropertyChangedEventArgs("UpdatePasswordCommand");
        internal static readonly PropertyChangedEventArgs UpdateProfileCommand = new PropertyChangedEventArgs("UpdateProfileCommand");
        internal static readonly PropertyChangedEventArgs UserAccount = new PropertyChangedEventArgs("UserAccount");
        /// <summary>
        /// userId/UserId and userRole/UserRole are case-only pairs. In "usertype" and "UserType"
        /// the case differs at two positions, u and t, yet they still tie when case is ignored and
        /// keep the lowercase-first order.
        /// </summary>
        internal static readonly PropertyChangedEventArgs userId = new PropertyChangedEventArgs("userId");
        internal static readonly PropertyChangedEventArgs UserId = new PropertyChangedEventArgs("UserId");
        internal static readonly PropertyChangedEventArgs UserPoints = new PropertyChangedEventArgs("UserPoints");
        internal static readonly PropertyChangedEventArgs userRole = new PropertyChangedEventArgs("userRole");
        internal static readonly PropertyChangedEventArgs UserRole = new PropertyChangedEventArgs("UserRole");
        internal static readonly PropertyChangedEventArgs UserScore = new PropertyChangedEventArgs("UserScore");
        internal static readonly PropertyChangedEventArgs usertype = new PropertyChangedEventArgs("usertype");
        internal static readonly PropertyChangedEventArgs UserType = new PropertyChangedEventArgs("UserType");
        internal static readonly PropertyChangedEventArgs ValidateAnswerCommand = new PropertyChangedEventArgs("ValidateAnswerCommand");
        internal static readonly PropertyChangedEventArgs ValidationMessage = new PropertyChangedEventArgs("ValidationMessage");
        internal static readonly PropertyChangedEventArgs Value = new PropertyChangedEventArgs("Value");
        /// <summary>
        /// "verificationMethod" precedes "VerifiedCode": both share "verifi", and then c comes
        /// before e. The first letter's case makes no difference.
        /// </summary>
        internal static readonly PropertyChangedEventArgs verificationMethod = new PropertyChangedEventArgs("verificationMethod");
        internal static readonly PropertyChangedEventArgs VerifiedCode = new PropertyChangedEventArgs("VerifiedCode");
        internal static readonly PropertyChangedEventArgs VerifyMobileCommand = new PropertyChangedEventArgs("VerifyMobileCommand");
        internal static readonly PropertyChangedEventArgs ViewClassDetailsCommand = new PropertyChangedEventArgs("ViewClassDetailsCommand");
        internal static readonly PropertyChangedEventArgs ViewJoyInfoCommand = new PropertyChangedEventArgs("ViewJoyInfoCommand");
        /// <summary>
        /// "viewModel" and "ViewModel" are separate objects whose PropertyName strings differ only
        /// in the first letter. An ordinal check on either spelling matches only its own object.
        /// </summary>
        internal static readonly PropertyChangedEventArgs viewModel = new PropertyChangedEventArgs("viewModel");
        internal static readonly PropertyChangedEventArgs ViewModel = new PropertyChangedEventArgs("ViewModel");
        internal static readonly PropertyChangedEventArgs ViewStudentsStatisticsCommand = new PropertyChangedEventArgs("ViewStudentsStatisticsCommand");
        internal static readonly PropertyChangedEventArgs ViewSubscribedStudentsCommand = new PropertyChangedEventArgs("ViewSubscribedStudentsCommand");
        /// <summary>
        /// An args object whose PropertyName is "W". It follows ViewSubscribedStudentsCommand and
        /// precedes WalletBuyCommand because the one-letter name is a prefix of "wa".
        /// </summary>
        internal static readonly PropertyChangedEventArgs W = new PropertyChangedEventArgs("W");
        internal static readonly PropertyChangedEventArgs WalletBuyCommand = new PropertyChangedEventArgs("WalletBuyCommand");
        /// <summary>
        /// "YearsOfBirthList" is the capitalized twin of "_yearsOfBirthList" near the top. The two
        /// objects report different names, one with and one without the underscore.
        /// </summary>
        internal static readonly PropertyChangedEventArgs YearsOfBirthList = new PropertyChangedEventArgs("YearsOfBirthList");
        internal static readonly PropertyChangedEventArgs YOB = new PropertyChangedEventArgs("YOB");
        /// <summary>
        /// The last entry ends the type initializer's sequence. "YOB" precedes "YOBViewModel" by
        /// the prefix rule, and once this line has run, every field in the class refers to its
        /// finished object.
        /// </summary>
        internal static readonly PropertyChangedEventArgs YOBViewModel = new PropertyChangedEventArgs("YOBViewModel");
    }
}
