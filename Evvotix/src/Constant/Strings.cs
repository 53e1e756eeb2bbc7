/*
 * Holds the app's fixed display text as compile-time constants. There are three parts:
 * single-character icon glyphs, mostly Arabic interface strings grouped by screen in regions, and
 * an enum whose attributes map payment result codes to messages. There is no logic or shared
 * state. Callers read the fields directly, and every value is a const or enum literal, so it is
 * fixed into the caller when that caller is built. Many strings are halves or labels meant to be
 * joined with a runtime value, so their spaces and colons are part of how they are used.
 */
namespace Evvotix.Constant
{
	/// <summary>
	/// Each constant is one character that shows as an icon only when the label uses the icon font
	/// that holds this glyph. Changing a value silently shows a different icon, with no compile
	/// error.
	/// </summary>
	public static class version2Fonts
	{
        public const string EditIcon = "\uE900";
        /// <summary>
        /// LockIcon, Lock1 and Lock2 are three different code points: E905, E915 and E914. Swapping
        /// one for another changes the drawn glyph with no error.
        /// </summary>
        public const string LockIcon = "\uE905";
        /// <summary>
        /// A toggle that only changes the text between BookClosed and BookOpened keeps the label's
        /// current font. Both code points, E90B and E90C, must therefore exist in that one font.
        /// </summary>
        public const string BookClosed = "\uE90B";
        public const string BookOpened = "\uE90C";
        public const string AttachPin = "\uE90D";

        /// <summary>
        /// Chevrondown (E911) and Chevronup (F077) are far apart numerically. Chevrondown2 (E913)
        /// and Chevronup2 (E917) both sit in the E9xx run used by most of this class. Whichever
        /// pair a label toggles between, both members must be in its font.
        /// </summary>
        public const string Chevrondown = "\ue911";
        public const string Chevronup = "\uF077";
        public const string Chevrondown2 = "\ue913";
        public const string Chevronup2 = "\ue917";
        /// <summary>
        /// Neighbouring code points in one font are unrelated glyphs. A one-digit slip here, E911
        /// or E913 instead of E912, would show a chevron instead of this glyph and still compile.
        /// </summary>
        public const string BackLeft = "\uE912";

        /// <summary>
        /// These are four marks for one answer: Dark E910, Mark E90F, Mark2 E90E and Wrong EA0D.
        /// The first three are consecutive, so an off-by-one typo lands on a sibling state that
        /// still looks plausible.
        /// </summary>
        public const string RadioCheckRightDark = "\ue910";
        public const string RadioCheckRightMark = "\ue90f";
        public const string RadioCheckRightMark2 = "\ue90e";
        public const string RadioCheckRightWrong = "\uea0d";

        /// <summary>
        /// The checked and unchecked glyphs are two code points apart, EA54 and EA56. EA55 between
        /// them has no constant in this class.
        /// </summary>
        public const string RadioChecked = "\uEA54";
        public const string RadioUnChecked = "\uEA56";

        /// <summary>
        /// A third radio state, E916, with no neighbour among the radio constants. It sits beside
        /// Lock1 (E915) and Chevronup2 (E917) instead.
        /// </summary>
        public const string RadioDimed = "\ue916";

        public const string Lock1 = "\ue915";
        public const string Lock2 = "\ue914";

        /// <summary>
        /// Together with EditIcon, this class holds four edit glyphs at four unrelated code points:
        /// E900, F044, E918 and E01C. Each one suits only labels set to a font that contains that
        /// code point.
        /// </summary>
        public const string Edit1 = "\uF044";
        public const string Edit2 = "\ue918";
        public const string Edit3 = "\ue01c";
    }

    /// <summary>
    /// Arabic interface texts. These are const fields, so the compiler copies their values into
    /// every calling assembly. An edit only reaches callers after they are rebuilt.
    /// </summary>
    public static class Strings
    {
        #region General

        /// <summary>
        /// GlobalConfirmMessage holds the same text as Yes in the parent dashboard region. They are
        /// separate constants, so editing one leaves the other unchanged.
        /// </summary>
        public const string GlobalConfirmMessage = "نعم";
        public const string GlobalCancelMessage = "إلغاء";
        /// <summary>
        /// Same text as UpdateConfrimTextPopup. Each keeps its own copy.
        /// </summary>
        public const string GlobalPassMessage = "حسنًا";
        public const string SendMessage = "إرسال";
        /// <summary>
        /// The same name is written out inside several other constants rather than built from this
        /// one. These include GameLandActivationText, LandingCompitation, MessageTextLabel,
        /// AskEvvoTixText, TextInfoLabel and TeacherTextInfoLabel. Renaming the app means editing
        /// each of them too.
        /// </summary>
        public const string Evvotix = "سلاح التلميذ";
        public const string nameOrPhone = "إسم/رقم";
        /// <summary>
        /// Code and ClassEnrtyText hold the same text. StudentClassCodeLabelText has the same words
        /// plus two trailing spaces for joining, so the three are not interchangeable.
        /// </summary>
        public const string Code = "كود الفصل";

        public const string JoinClass = "اشترك";
        public const string CancelJoinClass = "إلغاء الاشتراك";
        public const string JoinSentClass = "في إنتظار الموافقة";
        public const string SearchForClass = "البحث عن فصل";
        /// <summary>
        /// The space before the Arabic question mark is part of the value. ForgetPasswordTextLabel
        /// has the same spacing.
        /// </summary>
        public const string LeaveClassMessage = "هل تريد مغادرة هذا الفصل ؟";
        public const string ClassCode = "الكود";
        public const string ClassText = "فصل";
        public const string LeaveClassConfirmed = "تم إلغاء الإشتراك بنجاح";


        #endregion

        #region EvvoTix

        public const string ChooseSubjectText = "اختر المادة الدراسية";
        public const string EnterNameAndPhoneText = "إدخل اسم معلمك او رقم الموبايل";
        public const string EnterClassCodeText = "إدخل كود الفصل لإرسال طلب الإنضمام";

        public const string TryLater = "حدث خطأ .. يرجي المحاولة لاحقاً";

        public const string ConnectionFailedLabelText = "حدث خطا في الاتصال الانترنت";
        public const string TryAgaingLabelText = "اعادة المحاولة";
        public const string GlobalUpdateTextButton = "تحديث";

        public const string CloseTextButton = "اغلاق";

        public const string SelectedTermPlaceHolder = "اختر الفصل الدراسي";

        public const string GameLandActivationText = "انتظرونا .. قريبا ألعاب تثقيفية وممتعة بتطبيق سلاح التلميذ";
        public const string JoySchoolActivationText = "انتطرونا قريبًا .. بالتعاون مع Joy School English ولأول مرة في مصر تقنية التعرف التلقائي على النطق الصحيح للغة الإنجليزية";

        #endregion

        #region Validation

        public const string ValidationFullNameEmptyMessage = "من فضلك قم بإدخال الاسم";
        public const string ValidationEmailOrPhoneEmptyMessage = "من فضلك قم بإدخال البريد الإلكتروني أو رقم موبايل";
        public const string ValidationEmailEmptyMessage = "من فضلك قم بإدخال البريد الإلكتروني";
        public const string ValidationEmailWrongMessage = "من فضلك قم بإدخال بريد إلكتروني صحيح";
        /// <summary>
        /// The 11-digit count in this text must match the phone-length check wherever this message
        /// is shown.
        /// </summary>
        public const string ValidationPhoneWrongMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)";
        /// <summary>
        /// States a 4-digit PIN. Keep this in step with the verification code message and the check
        /// that uses it.
        /// </summary>
        public const string ValidationPinCodeWrongMessage = "الرمز السري يتكون من 4 رقام";
        /// <summary>
        /// The "01" prefix in this text must match the phone-prefix validation.
        /// </summary>
        public const string ValidationPhoneStartsWithMessage = "من فضلك ادخل رقم موبايل يبدا ب 01";
        public const string ValidationPasswordEmptyMessage = "من فضلك قم بإدخال كلمة المرور";
        /// <summary>
        /// States a minimum of 7 characters. Change this together with the password-length rule.
        /// </summary>
        public const string ValidationPasswordMinimumMessage = "من فضلك استخدم كلمة مرور مكونة من 7 حروف أو أرقام على الأقل";
        public const string ValidationNewPasswordNotEqualOldMessage = "أدخل كلمة مرور جديدة تختلف عن كلمة المرور القديمة";
        /// <summary>
        /// Each of these three texts names one character class: digits, symbols or letters. For
        /// example, abcdefg has 7 characters and satisfies the minimum stated above, yet contains
        /// no digit or symbol. The digit and symbol texts are therefore the ones that apply to it.
        /// </summary>
        public const string ValidationPasswordContainNumberMessage = "تأكد من أن كلمة المرور تحتوي على أرقام";
        public const string ValidationPasswordContainSymbolMessage = "تأكد من أن كلمة المرور تحتوي على رموز";
        public const string ValidationPasswordContainCharacterMessage = "تأكد من أن كلمة المرور تحتوي على أحرف";
        public const string ValidationConfirmPasswordEmptyMessage = "من فضلك قم بإدخال  تأكيد كلمة المرور";
        /// <summary>
        /// The trailing space is part of the value. An exact string comparison against this text,
        /// for example in a test, must include it.
        /// </summary>
        public const string ValidationWrongPasswordMatchingMessage = "كلمة المرور وتأكيد كلمة المرور غير متطابقين ";
        public const string ValidationOldPasswordEmptyMessage = "أدخل كلمة المرور القديمة";
        public const string ValidationStudyinYearNotEqualZeroMessage = "من فضلك قم باختيار سنة دراسية";
        public const string ValidationAcceptPolicyFalseMessage = "يجب الموافقة أولاً على شروط الاستخدام";

        public const string ValidationStudentEmailRequired = "من فضلك قم بإدخال بريد إلكتروني أو رقم موبايل";
        public const string ValidationStudentYOBRequired = "من فضلك قم باختيار تاريخ ميلاد";
        public const string ValidationStudentGenderRequired = "من فضلك قم باختيار النوع";
        public const string ValidationStudentGovernorateRequired = "من فضلك قم باختيار المحافظة";
        public const string ValidationStudentClassRequired = "من فضلك قم بإدخال رقم الفصل";

        public const string ValidationQuizNameRequired = "من فضلك قم بإدخال اسم الامتحان";
        public const string ValidationQuizDescriptionRequired = "من فضلك قم بإدخال اسم وصف للامتحان";
        public const string ValidationQuizSubjectRequired = "من فضلك قم باختيار مادة";
        public const string ValidationQuizLessonRequired = "من فضلك قم باختيار درس";
        /// <summary>
        /// Same text as ValidationAssigmentClassesRequired. The quiz and assignment forms each have
        /// their own constant, so their wording can change independently.
        /// </summary>
        public const string ValidationQuizClassRequired = "من فضلك قم بإضافة فصل على الأقل";
        public const string ValidationQuizFutureRequired = "اختر تاريخًا أكبر من تاريخ اليوم";
        /// <summary>
        /// There are two separate date rules: the start must be after today, and the end must be
        /// after the start. A quiz that starts tomorrow and ends tomorrow passes the first rule but
        /// gets this message, because equal dates are not greater.
        /// </summary>
        public const string ValidationQuizEndShouldGreaterRequired = "تاريخ الانتهاء يجب أن يكون أكبر من تاريخ البدء";

        public const string ValidationVerifiedMessageCodeRequired = "من فضلك أدخل الكود ليتم التفعيل";
        public const string ValidationVerifiedMobileNumberMissing = "تعذر الوصل لرقم الموبايل .. حاول وقت اخر";
        /// <summary>
        /// Repeats the 4-digit rule from the PIN code message, so both texts change together.
        /// </summary>
        public const string ValidationWrongVerifiedMessageCode = "الكود غير صحيح .... أدخل 4 أرقام فقط";

        public const string ValidationAssigmentClassesRequired = "من فضلك قم بإضافة فصل على الأقل";
        /// <summary>
        /// This holds the same text as the classes-required message, not an attachment message.
        /// Edit the two apart if they should differ.
        /// </summary>
        public const string ValidationAssigmentAttachmentRequired = "من فضلك قم بإضافة فصل على الأقل";
        public const string ValidationAssigmentSubjectIdRequired = "من فضلك قم بإختيار مادة";

        public const string ValidationAddressRequired = "من فضلك ادخل العنوان";
        /// <summary>
        /// Identical to ValidationSubjectRequired. The text names no field, so only where it is
        /// shown tells the user which choice is missing.
        /// </summary>
        public const string ValidationChildRequired = "من فضلك قم باحد الاختيارات";
        public const string ValidationSubjectRequired = "من فضلك قم باحد الاختيارات";
        public const string ValidationTextRequired = "من فضلك قم بادخل الرسالة";
        public const string ValidationCreateClassNameRequired = "من فضلك قم بإدخال اسم الفصل";
        public const string ValidationCreateClassDescriptionRequired = "من فضلك قم بإدخال التفاصيل";
        public const string ValidationAssignmentMessageRequired = "من فضلك قم بإدخال تعليق مع الواجب";
        /// <summary>
        /// This text asks for the assignment file itself. It differs from
        /// ValidationAssigmentAttachmentRequired, whose text asks for a class.
        /// </summary>
        public const string ValidationAssignmenetAttachmentRequired = "من فضلك قم بإرفاق ملف الواجب";
        #endregion

        #region User Registeration

        public const string RegisterationFailedTitle = "خطأ في تسجيل مستخدم جديد";

        /// <summary>
        /// The number in each of these names is read as a server error code. A name must stay
        /// paired with the code it is looked up for.
        /// </summary>
        public const string _10004ErrorMessage = "السنة الدراسية غير صحيحة";
        /// <summary>
        /// C# identifiers cannot begin with a digit. The leading underscore is what lets each code
        /// number start the name, for example 10015 becomes _10015ErrorMessage.
        /// </summary>
        public const string _10006ErrorMessage = "هذا المستخدم غير متاح";
        public const string _10015ErrorMessage = "البريد الإلكتروني موجود من قبل";

        /// <summary>
        /// Same text as RegisterTextButton in the login region. NewRegisterTextButton in the
        /// register region is a different, shorter text.
        /// </summary>
        public const string RegisterNewUserMessage = "تسجيل مستخدم جديد";
        public const string UserUnRegisteredMessage = "المستخدم غير مسجل لدينا من قبل";

        #endregion

        #region Landing Page

        public const string LandingFirstHeader = "تعرف على منهجك الدراسي بطريقة سهلة وأكثر تفاعلية";
        public const string LandingSecondHeader = "تعرف على مايقدمه التطبيق وأهم مميزاته";
        public const string LandingThirdHeader = "جرب بنفسك الجديد لدينا";
        public const string LandingCompitation = "اشترك في مسابقة سلاح التلميذ";

        #endregion

        #region Login

        public const string UserLogout = "تم تسجيل الخروج بنجاح";

        /// <summary>
        /// Same text as UNamePlaceHolder in the register region, kept as a separate constant.
        /// </summary>
        public const string UserPlaceHolder = "اسم المستخدم";
        public const string LoginTextButton = "دخول";
        /// <summary>
        /// The text ends mid-phrase and has no trailing space. Anything shown after it needs its
        /// own separator.
        /// </summary>
        public const string OptionTextButton = "استمرار باستخدام";
        public const string RegisterTextButton = "تسجيل مستخدم جديد";
        public const string EditSocialmailButton = "اضافة بريد فيسبوك او جوجل";
        public const string ForgetPasswordTextLabel = "هل نسيت كلمة المرور ؟";

        /// <summary>
        /// The same meaning recurs as InviteEnrtyText and EmailAddressOrMobileNumber, which are
        /// identical to each other, and as NewEmailOrPhone in other words. Each is its own
        /// constant.
        /// </summary>
        public const string EmailOrPhonePlaceHolder = "البريد الإلكتروني / رقم الموبايل";
        public const string NewEmailPlaceHolder = "بريد الكتروني جديد";

        #endregion

        #region Register

        public const string EmailPlaceHolder = "البريد الإلكتروني";
        public const string FullNamePlaceHolder = "الاسم بالكامل";
        /// <summary>
        /// Shown literally as an example address in the entry hint.
        /// </summary>
        public const string EmailExamplePlaceHolder = "xxxx@mail.com";
        public const string UNamePlaceHolder = "اسم المستخدم";
        public const string SelectedYearsPlaceHolder = "اختر الصف الدراسي";
        public const string PasswordPlaceHolder = "كلمة المرور";
        public const string ConfirmPasswordPlaceHolder = "تأكيد كلمة المرور";
        /// <summary>
        /// AcceptPolicyString and AcceptPolicyContString read as one phrase in two parts. Neither
        /// part holds a space at the join, so whatever places them side by side must supply the
        /// gap.
        /// </summary>
        public const string AcceptPolicyString = "أوافق على";
        public const string ShowPolicyString = "للاطلاع على الشروط";
        public const string AcceptPolicyContString = "شروط الاستخدام";
        public const string NewRegisterTextButton = "تسجيل";

        #endregion

        #region Complete Registeration

        public const string MobileNumberPlaceHolder = "رقم المحمول";
        public const string SelectedYearofbirthPlaceHolder = "سنة الميلاد";

        public const string SelectedCountryText = "بلدي مصر";
        public const string SelectedCityPlaceHolder = "اختر المحافظة";
        public const string SelectedGenderText = "اختر النوع";
        public const string CompleteTextButton = "استكمال";
        /// <summary>
        /// Same text as LaterButtonText in the student reports region.
        /// </summary>
        public const string SkipTextButton = "لاحقًا";
        public const string MessageTextLabel = "استكمل بياناتك معنا لتتمكن من دخول مسابقات سلاح التلميذ والحصول على جوائز قيمة";

        #endregion

        #region Verify Mobile & Email

        public const string VerifyMobileNumberTitleLabel = "تفعيل الحساب";
        public const string VerifyMobileNumberTextLabel = "تم ارسال كود تفعيل اليك ... من فضلك انتظر قليلا قد يستغرق بعض الوقت ليصلك الكود";

        public const string ConfirmTextLabel = "ارسال";
        /// <summary>
        /// ResendPinCodeText refers to a resend button by writing its wording out inside the text,
        /// not by using this constant. Rewording this button means checking that message too.
        /// </summary>
        public const string ResendPinCodeLabel = "اعادة ارسال";
        public const string DoneSendPinCodeLabel = "تم إرسال الرمز السري ..... قد يستغرق بعض الوقت من فضلك انتظر";
        public const string ResendPinCodeText = "في حالة لم يتم ارسال الرمز السري يمكنك اعادة الارسال";
        public const string VerifySuccessText = "تم تفعيل الحساب بنجاح, يمكنك الان تسجيل الدخول";

        /// <summary>
        /// Same title as VerifyMobileNumberTitleLabel. Mobile and email verification share the
        /// wording but keep separate constants.
        /// </summary>
        public const string VerifyEmailTitleLabel = "تفعيل الحساب";
        public const string VerifyEmailTextLabel = "تم إرسال رابط تفعيل الي بريدك الإلكتروني .. قم بتفعيل حسابك من خلال الرابط المرسل";
        /// <summary>
        /// The button name this text tells the user to press is written into the text itself, not
        /// taken from ResendEmailTextButton. Renaming that button means editing this text as well.
        /// </summary>
        public const string ResendEmailTextLabel = "في حالة لم يتم العثور علي رابط التفعيل قم بالضغط علي اعادة تفعيل لإستقبال رابط التفعيل";

        public const string ResendEmailTextButton = "إعادة تفعيل";

        public const string VerficationCode = "كود التفعيل";
        public const string BackToLoginTextButton = "عودة";
        /// <summary>
        /// This text is the opening clause of VerifyEmailTextLabel. The longer one adds the
        /// instruction to activate through the link.
        /// </summary>
        public const string DoneSendEmailTextLabel = "تم إرسال رابط تفعيل الي بريدك الإلكتروني";

        #endregion

        #region Join Accounts

        public const string JoinFacebook = "ربط بالفيس بوك";
        public const string SocialAccountExists = "هذا الحساب مسجل لدينا من قبل";
        public const string JoinGoogle = "ربط بجوجل";

        public const string JoinMicrosoft = "ربط باوفيس";

        public const string SocialAccountJoined = "تم ربط هذا الحساب";
        public const string SocialAccountRemoved = "تم فك الربط بنجاح";
        public const string RemoveJoin = "فك الربط";
        public const string Remove = "حذف";

        #endregion

        #region Update Profile

        public const string UpdateTextButton = "تحديث بيانات";
        public const string UpdateTitlePopup = "تم التحديث";
        public const string UpdateTextPopup = "تم تحديث البيانات بنجاح";
        /// <summary>
        /// Same text as GlobalPassMessage.
        /// </summary>
        public const string UpdateConfrimTextPopup = "حسنًا";

        #endregion

        #region Lesson Activity

        /// <summary>
        /// None of these timer and counter pieces carries leading or trailing spaces. Text built
        /// from them, such as QuestionNumLabelText, a number, FromLabelText and a total, needs
        /// separators added by whatever joins them.
        /// </summary>
        public const string RemainLabelText = "متبقٍ";
        public const string MinutesLabelText = "دقائق";
        public const string SecondsLabelText = "ثوانٍ";
        public const string FromLabelText = "من";
        public const string QuestionNumLabelText = "سؤال رقم";
        public const string NextLabelText = "التالي";
        public const string PreviousLabelText = "السابق";
        public const string ValidateLabelText = "تم";
        public const string FinishLabelText = "انتهاء";
        public const string QuizResultLabelText = "نتيجة الاختبار";
        public const string NewQuizLabelText = "اختبار جديد";
        public const string ExitQuizLabelText = "خروج";
        public const string ReviewQuizLabelText = "مراجعة";
        public const string StayQuizLabelText = "بقاء";
        /// <summary>
        /// The leading space belongs to the value. Trimming it changes spacing wherever the text is
        /// joined to other text.
        /// </summary>
        public const string ExitWarningQuizLabelText = " في حالة الخروج لا يمكنك متابعة هذا الامتحان لاحقًا !";
        /// <summary>
        /// Like the exit warning above, this and RetrySubmitText begin with a space that is part of
        /// the value.
        /// </summary>
        public const string ErrorInSubmitText = " حدث خطا في تسجيل نتيجة الاختبار .. حاول مرة اخري";
        public const string RetrySubmitText = " اعادة التسجيل";

        #endregion

        #region Change Password & Email

        public const string OldPassword = "كلمة المرور القديمة";
        public const string NewPassword = "كلمة مرور جديدة";
        /// <summary>
        /// Same text as ConfirmPasswordPlaceHolder in the register region.
        /// </summary>
        public const string ConfirmNewPassword = "تأكيد كلمة المرور";
        public const string ChangePasswordText = "تغيير كلمة المرور";
        /// <summary>
        /// Same text as QuizeCloseSelectClassLabelText. CloseTextButton spells the word without the
        /// hamza, so it is a different string and not equal to this one.
        /// </summary>
        public const string ClosePasswordDialogText = "إغلاق";
        public const string PasswordSuccessChanged = "تم تغيير كلمة المرور بنجاح";

        public const string NewEmailOrPhone = "بريد إلكتروني / رقم التليفون";
        /// <summary>
        /// Same text as PasswordPlaceHolder in the register region.
        /// </summary>
        public const string PasswordPopup = "كلمة المرور";
        /// <summary>
        /// Holds the same text as the password-changed message, even though the name refers to
        /// email.
        /// </summary>
        public const string EmailSuccessChanged = "تم تغيير كلمة المرور بنجاح";

        /// <summary>
        /// This warning covers a change of either email or phone. ChangeMObileWarningMessage below
        /// is the phone-only wording of the same notice.
        /// </summary>
        public const string ChangeEmailWarningMessage = "في حالة تغيير الإيميل أو رقم التليفون المسجل به من قبل سوف يتم تعطيل الحساب الجاري, وإرسال رسالة تفعيل";
        public const string ChangeMObileWarningMessage = "في حالة تغيير رقم التليفون المسجل به من قبل سوف يتم تعطيل الحساب الجاري, وإرسال رسالة تفعيل";

        public const string PhonePlaceHolder = "رقم التليفون";
        public const string ChangeEmailText = "تحديث البريد الإلكتروني";
        public const string ChangeMobileText = "تحديث رقم التليفون";
        public const string MobileSuccessChanged = "تم تحديث رقم التليفون بنجاح";

        #endregion

        #region Parent Dashboard 

        /// <summary>
        /// No trailing space, so anything placed after this greeting needs its own separator.
        /// </summary>
        public const string WelcomeLableText = "مرحبًا";
        public const string StudentAddLableText = "إضافة: ابن - طالب";
        public const string AskEvvoTixText = "إسال سلاح التلميذ";
        public const string ChatToTeacherText = "تواصل مع المدرس";
        /// <summary>
        /// Same text as LoginTextButton in the login region.
        /// </summary>
        public const string KidLoginLableText = "دخول";
        public const string SubjectAddedLableText = "المواد المشترك بها";
        public const string LastUseLableText = "آخراستخدام";
        public const string ProceedLableText = "متابعة";
        public const string HasAccountLableText = "لديه حساب";
        public const string CreatAccountLableText = "إنشاء حساب";
        public const string InviteGuideLableText = "أدخل البريد الإلكتروني أو رقم الهاتف المحمول الخاص بالطالب لإرسال طلب إضافة";
        public const string InviteEnrtyText = "البريد الإلكتروني / رقم المحمول";
        public const string SendInviteEnrtyText = "إرسال طلب إضافة";
        public const string AskToRemoveSubject = "هل أنت متأكد من حذف هذه المادة؟";
        /// <summary>
        /// Same text as SendInvitation. InviteEnrtyText and EmailAddressOrMobileNumber are likewise
        /// an identical pair in this region.
        /// </summary>
        public const string InviteButtonText = "إرسال دعوة";
        public const string EnterRelatedKidEmailOrMobileNumber = "أدخل البريد الإلكتروني أو رقم المحمول الخاص بابنك";
        public const string EmailAddressOrMobileNumber = "البريد الإلكتروني / رقم المحمول";
        public const string SendInvitation = "إرسال دعوة";

        public const string Yes = "نعم";
        public const string No = "لا";
        public const string Startstudy = "ابدأ المذاكرة";
        /// <summary>
        /// Same text as Remove in the join accounts region.
        /// </summary>
        public const string DeleteStudent = "حذف";
        public const string Nosubjects = "يمكنك إضافة مادة بالضغط على زر إضافة مادة";
        public const string NoAddedsubjects = "اضغط على + لإضافة مواد";
        #endregion

        #region Student Reports

        public const string ParentGuide = "دليل ولي الأمر";
        public const string ProgressInSubject = "مستوي التقدم في الماده";

        public const string StudentSubjectLabelText = "المواد الدراسية للطالب";
        public const string AddButtonText = "إضافة";
        public const string LaterButtonText = "لاحقًا";
        public const string AddSubjectButtonText = "إضافة مواد";
        public const string SubscribedButtonText = "إشتراك";
        public const string SubscribedParentButtonText = "إشترك الآن";
        /// <summary>
        /// Same text as GlobalUpdateTextButton in the general region. UpdateTextButton is a longer,
        /// different text.
        /// </summary>
        public const string SubmitAddSubjectButtonText = "تحديث";
        public const string SuccessSubmitMessageText = "تم التعديل بنجاح";

        /// <summary>
        /// The trailing spaces separate these labels from the value placed after them. Keep them if
        /// the text is edited.
        /// </summary>
        public const string ProgressTitleText = "مستوي تقدمي في ";
        public const string ProgressPointSumText = "مجموع الدرجات ";
        public const string ProgressPointText = "درجة ";

        public const string LastuseString = "آخر يوم لاستخدام التطبيق";
        public const string MaxDurationString = "أطول مدة";
        /// <summary>
        /// MinutesString and DayString are bare unit words with no spaces. A value such as 45 shown
        /// with MinutesString needs a space between the number and the word.
        /// </summary>
        public const string MinutesString = "دقيقة";
        public const string DayString = "يوم";

        public const string CalenderUsage = "جدول الاستخدام";
        public const string RecentActivites = "الانشطة الاخيرة";

        public const string DetailSubjectReport = "تقرير تفصيلي عن مستوي تقدمي في موادي";
        public const string DetailLessonsReport = "تقرير تفصيلي عن مستوي تقدمي في دروسي";

        /// <summary>
        /// The suffix number is part of each name. Types 0 and 8 share one text, and so do types 1
        /// and 11.
        /// </summary>
        public const string LOType100 = "الكل";
        /// <summary>
        /// The suffixes run 0 to 11, plus 100. No constant exists for 12 to 99, so a type number in
        /// that gap has no matching text.
        /// </summary>
        public const string LOType0 = "صفحات";
        public const string LOType1 = "تدريبات";
        /// <summary>
        /// LOType2 and LOType3 are Latin-script text. They are shown as written in an otherwise
        /// Arabic list.
        /// </summary>
        public const string LOType2 = "2D Animation";
        public const string LOType3 = "vimeo";
        public const string LOType4 = "فيديو";
        public const string LOType5 = "جرب بنفسك";
        public const string LOType6 = "ألعاب";
        public const string LOType7 = "صوت";
        public const string LOType8 = "صفحات";
        public const string LOType9 = "تقييم";
        public const string LOType10 = "نماذج اختبارات";
        public const string LOType11 = "تدريبات";


        #endregion

        #region Join And Add Classes

        public const string SearchClassPageTitleText = "اشتراك في فصل";
        public const string SearchClassLableText = "أدخل كود الفصل لإرسال طلب إضافة";
        public const string ClassEnrtyText = "كود الفصل";
        public const string AddClassEnrtyText = "اشتراك";

        #endregion

        #region Assignmentes And Quizes
        public const string CreateAssignmentesTitleLabel = "إنشاء واجب دراسي";
        public const string AssignmentesListTitleLabelText = "الواجبات الدراسية السابقة";
        /// <summary>
        /// Same text as AssignmenetAttachmentPlaceholder. AssignmentesSelectClassesLabelText and
        /// QuizClassesPickerText are another identical pair in this region.
        /// </summary>
        public const string AssignmentesFilePickerLabelText = "اختر الملف المرفق";
        public const string AssignmentesSelectClassesLabelText = "اختر الفصول المشاركة";
        public const string AssignmentesClassesLabelText = "الفصول المشاركة";
        public const string AssignmentCreatedSuccessMessageText = "تم إرسال واجب دراسي";
        
        public const string AssignmenetMessagePlaceholder = "الرسالة";
        public const string AssignmenetAttachmentPlaceholder = "اختر الملف المرفق";

        public const string CreateQuizTitleLabelText = "إنشاء اختبار";
        public const string QuizNameLabelText = "العنوان";
        public const string QuizDescriptionLabelText = "تفاصيل";
        /// <summary>
        /// Each quiz picker has two texts: a prompt, and a shorter label in the matching Selected
        /// constant. The pairs are subject, lesson and classes.
        /// </summary>
        public const string QuizSubjectPickerText = "اختر المواد";
        public const string QuizSubjectEmptyMessage = "لا يوجد اختبارات لهذه المادة";
        public const string QuizSelectedSubjectPickerText = "المادة";
        public const string QuizLessonPickerText = "اختر الدرس";
        public const string QuizSelectedLessonPickerText = "الدرس";
        public const string QuizClassesPickerText = "اختر الفصول المشاركة";
        public const string QuizSelectedClassesPickerText = "الفصل";
        public const string QuizStartDateLabelText = "بداية الاختبار";
        public const string QuizEndDateLabelText = "نهاية الاختبار";
        public const string QuizSbmitButtonText = "إنشاء الاختبار";

        public const string QuizesTitleLabelText = "الاختبارات";
        public const string QuizesListTitleLabelText = "الاختبارات السابقة";
        public const string QuizesClassResultLabelText = "تقرير الاختبار";
        public const string QuizesDateLabelText = "تاريخ الاختبار";
        /// <summary>
        /// Same text as QuizResultLabelText in the lesson activity region.
        /// </summary>
        public const string QuizesResultLabelText = "نتيجة الاختبار";

        public const string QuizesFilterLabelText = "اختر الفصل";
        /// <summary>
        /// Same text as LOType100, kept as a separate constant.
        /// </summary>
        public const string QuizesFilterFirtOptionLabelText = "الكل";
        public const string QuizeStartLabelText = "ابدأ الاختبار";

        public const string QuizeFinishedLabelText = "تم غلق هذا الاختبار";
        public const string QuizeAnswerdLabelText = "تم إجابة هذا الاختبار";

        public const string QuizeSubjectWithNoClassLabelText = "عفوًا لا توجد فصول لهذه المادة";
        public const string QuizeConfirmSelectClassLabelText = "تم الاختيار";
        public const string QuizeCloseSelectClassLabelText = "إغلاق";

        public const string QuizeCreatedSuccessMessageText = "تم انشاء الاختبار";
        #endregion

        #region Classes
        public const string TeacherAssigmentEmptyMessageText = "لا يوجد واجبات";
        public const string TeacherAssigmnetSbmitButtonText = "إنشاء واجب";
        public const string TeacherAssigmentStartDateLabelText = "بداية الواجب";
        public const string TeacherAssigmentEndDateLabelText = "نهاية الواجب";

        /// <summary>
        /// Leading and trailing spaces here separate the label from the names or counts joined
        /// around it.
        /// </summary>
        public const string ClassStudentLabelText = " طلاب فصل ";
        /// <summary>
        /// Ends with a colon and a space so a count can follow directly. Joined with 3, it reads as
        /// the label, a colon, a space, then 3.
        /// </summary>
        public const string NumOfJoinedClassLabelText = "عدد الفصول المشترك بها : ";

        /// <summary>
        /// This text has two trailing spaces while StudentClassCountLabelText has one. Both are
        /// part of the values.
        /// </summary>
        public const string StudentClassCodeLabelText = "كود الفصل  ";
        public const string StudentClassCountLabelText = "عدد الطلاب ";
        public const string DeleteStudentButtonText = "حذف الطالب";
        public const string StudentAnalyticsButtonLabel = "تقارير المواد";
        /// <summary>
        /// This text and the class message below both end in a space. A student name or class name
        /// follows each one.
        /// </summary>
        public const string DeleteStudentWarningMessageText = "هل تريد حذف الطالب / الطالبة ";
        public const string DeleteStudentClassMessageText = "من فصل ";

        public const string Subjects = "المواد الدراسية";
        public const string Classes = "الفصول الدراسية";
        public const string Exams = "الإختبارات";
        public const string Assignments = "الواجبات الدراسية";
        public const string AddClass = "إضافة فصل";
        public const string EBook = "الكتاب الإلكتروني";
        public const string TimelineTable = "جدول المناهج الزمني";

        public const string TeacherCreateClassNamePlaceHolder = "اسم الفصل";
        public const string TeacherCreateClassDescriptionPlaceHolder = "تفاصيل الفصل";
        public const string TeacherCreateClassCreateTextButton = "انشاء فصل";
        public const string TeacherEditClassEditTextButton = "تعديل";
        public const string TeacherCreateClassSuccessTextMessage = "تم انشاء الفصل";
        /// <summary>
        /// Ends in a colon and space, like QuizActivityStatusSpanAnsweredText and
        /// LOPointsValueText. A value is appended straight after each of them.
        /// </summary>
        public const string TeacherCreateClassCodeTextLabel = "كود: ";
        /// <summary>
        /// There are two texts for a class name that already exists. This one is for an active
        /// class; the next is for a class that exists but is inactive.
        /// </summary>
        public const string TeacherCreateClassAlreadyExistsLabel = "عفوا ... الفصل موجود بالفعل";
        public const string TeacherCreateClassInActiveAlreadyExistsLabel = "عفوا ... الفصل بهذا الإسم غير مفعل ولكن موجود بالفعل";
        public const string TeacherRemoveClassTextMessage = "تم حذف الفصل";
        public const string TeacherEditClassSuccessMessage = "تم تعديل بيانات الفصل بنجاح";

        public const string TeacherReportsReviews = "التقارير والمراجعات";
        public const string EditClass = "تعديل بيانات الفصل";
        public const string ViewSubscribedStudents = "عرض الطلاب المشتركين";
        public const string QuizesExamsDetails = "تفاصيل الإختبارات والواجبات";

        public const string StudentStatisticsLabelText = "مستوي التقدم في المادة";
        public const string StudentInsideClassEmptyStudentText = "لا يوجد طلاب في هذا الفصل";
        public const string StudentDetailsClassEmptyActivityText = "لا يوجد نشاط الان";
        public const string ClassActivityEmptyText = "لا يوجد اختبارات او امتحانات";
        public const string StudentClassActivityEmptyText = "لا يوجد أي نشاط في هذا الفصل";

        public const string QuizActivityReportButtonText = "تقرير";
        /// <summary>
        /// Three status texts for one quiz: not yet seen, opened but not answered, and answered.
        /// Only the answered text ends in a colon and space, since a result follows it.
        /// </summary>
        public const string QuizActivityStatusSpanNotStartedText = "لم يري الاختبار بعد";
        public const string QuizActivityStatusSpanOpenedText = "لم يتم الرد";
        public const string QuizActivityStatusSpanAnsweredText = "نتيجة الاختبار : ";

        public const string QuizActivityAssignmentButtonText = "عرض";
        #endregion

        #region Prize
        public const string PrizeScoreLabelText = "مجموع النقاط";
        public const string PrizeScoreValueLabelText = "نقطة";
        public const string PrizeExchangeeLabelText = "تبديل النقاط";
        public const string PrizeDetailsLabelText = "تفاصيل النقاط";
        public const string PrizeStoreLabelText = "المتجر";
        public const string PrizeSubjectNumberLabelText = "عدد الأوسام في مادة";
        #endregion

        #region Payment 

        /// <summary>
        /// LOPointsValueText ends in a colon and space ready for a number. LOPointsValueEngText is
        /// English and has neither, so the two cannot be swapped without changing spacing.
        /// </summary>
        public const string LOPointsValueText = "الدرجة: ";
        public const string LOPointsValueEngText = "Number of points";
        public const string LOPointsZeroValueText = "";

        /// <summary>
        /// The leading space is part of the value, so this title sits apart from text placed before
        /// it.
        /// </summary>
        public const string LOPremiumTitle = " عنصر مميز";
        public const string LOPremiumText = "لعرض العناصر المميزة اشترك الان";
        public const string LOPremiumSubscribedText = "اشترك الان";
        public const string LOPremiumCancelSubscribedText = "لاحقا";

        public const string ChoiceOperatorPickerText = "اختار الشبكة";
        public const string AlreadySubscribedLabeText = "انت بالفعل مشترك";

        public const string UsePromoCodeText = "إستخدم البروموكود";

        public const string DirectBillingLabelText = "خصم من الرصيد";
        public const string WalletLabelText = "المحفظة الالكترونية";

        /// <summary>
        /// Operator names stay in Latin script because they are shown as brand names in the picker.
        /// </summary>
        public const string OrangeBrandNamePickerName = "Orange";
        public const string VodafoneBrandNamePickerName = "Vodafone";
        public const string EtisalatBrandNamePickerName = "Etisalat";
        public const string WEBrandNamePickerName = "WE";

        public const string MonthlyPaymentOptionName = "شهري";

        public const string PaymentTypeLabelError = "من فضلك قم باختيار من ايا من الخيارين";
        public const string PaymentOptionLabelError = "من فضلك قم باختيار من العروض المتاحة";

        /// <summary>
        /// Each payment service in this region has two texts: an action text and a text shown when
        /// the service is stopped at its source.
        /// </summary>
        public const string SubscribtionTPAYText = "دفع الآن";
        public const string SubscribtionTPAYDisabledText = "الخدمة متوقفة الان من المصدر";

        public const string SubscribtionFawryText = "فوري";
        public const string SubscribtionFawryDisabledText = "خدمة فوري متوقفة الان من المصدر";
        public const string InvalidPinCode = "من فضلك قم بكتابة الكود الصحيح";
        public const string ResendPinCode = "إعادة إرسال كود التفعيل";
        public const string ConfirmSubscribtion = "تأكيد الدفع";
        /// <summary>
        /// The first half of a success message. An amount is expected between this text and the
        /// second half, which begins with a space.
        /// </summary>
        public const string SubscriptionSucess = " تم الإشتراك بنجاح وخصم";
        /// <summary>
        /// Picture an amount of 5 placed between the two halves. The result is SubscriptionSucess,
        /// then 5, then this text. SubscriptionSucess has no trailing space, so the space before
        /// the amount must come from the joiner. This half's leading space supplies the one after
        /// it.
        /// </summary>
        public const string SubscriptionSucess2 = " جنيه من رصيدك";
        public const string ResendMessage = "تم إرسال الكود بنجاح";
        /// <summary>
        /// The leading space is part of the value.
        /// </summary>
        public const string FailedToResendMessage = " حاول وقت اخر عذرًا ، عملية غير ناجحة";
        public const string OperatorOptionLabelError = "من فضلك قم باختيار شبكة المحمول";



        /// <summary>
        /// The trailing 51 matches payment error code 51 in the enum below.
        /// </summary>
        public const string TPayInternalServerError51 = "يوجد خطا في عملية الدفع ... نرجو مراجعة البيانات و إعادة المحاولة";
        /// <summary>
        /// These failure texts sit alongside the enum's Description texts. CodeExpired and the text
        /// for codes 16 and 51 both concern an expired code but are different strings.
        /// </summary>
        public const string NoCredit = "عذرًا ، ليس لديك رصيد كافٍ";
        public const string CodeExpired = "عذرًا ، انتهت مدة رمز التحقق.";
        /// <summary>
        /// The member name does not follow the PascalCase used elsewhere. Refer to it exactly as
        /// spelled.
        /// </summary>
        public const string compline = "عذرًا ،  لا يمكن استخدام خط شركات";
        public const string CodeInValid = "عذرًا ، رمز التحقق غير صالح";
        public const string GeneralTPayErrorMessage = "عذرًا ، عملية غير ناجحة";
        public const string GeneralFailTPayErrorMessage = "يوجد خطا في عملية الدفع حاول وقت اخر";
        public const string SubscriptionNetworkOperatorMessage = "نرجو إختيار الشركة المقدمة لخدمة المحمول لهذا الرقم بشكل صحيح ، حتي تصلك رسالة تأكيد الإشتراك";
        #endregion

        #region Selah-l-Talmeez

        /// <summary>
        /// TextInfoLabel asks for a child and a subject. TeacherTextInfoLabel asks for the subject
        /// only. Both spell out the app name.
        /// </summary>
        public const string TextInfoLabel = "اختر طفلك و المادة واسال سلاح التلميذ كيفما تشاء";
        public const string TeacherTextInfoLabel = "اختر المادة واسال سلاح التلميذ كيفما تشاء";
        public const string AddressLabelText = "العنوان";
        public const string ChildChoicePickerText = "اختر طفلك";
        public const string SubjectChoicePickerText = "المادة";
        public const string PromoEmpty = "من فضلك قم بإدخال برومو كود بشكل صحيح";
        #endregion
    }


    /// <summary>
    /// Each member's numeric value is the payment error code itself, so values must not be
    /// renumbered. The user-facing text sits in the Description attribute and is read through
    /// reflection, not through the member name.
    /// </summary>
    public enum TPayErrorEnum
    {
        #region PaymentErrroCodes
        /// <summary>
        /// Zero is default(TPayErrorEnum). An unassigned field of this type therefore reads as
        /// ErrorCode0 and carries the success text.
        /// </summary>
        [System.ComponentModel.Description("تم الإشتراك بنجاح")]
        ErrorCode0 = 0,

        /// <summary>
        /// Only 0, 10, 11, 16 and 51 are named. Casting any other int to this enum, say 12, is
        /// legal in C# and gives a value with no member, so there is no field whose Description
        /// could be read.
        /// </summary>
        [System.ComponentModel.Description("تم  بنجاح")]
        ErrorCode10 = 10,

        /// <summary>
        /// Code 11's text is close to InvalidPinCode but not identical, so the two cannot be
        /// compared as one string.
        /// </summary>
        [System.ComponentModel.Description("من فضلك قم بإدخال الكود الصحيح")]
        ErrorCode11 = 11,

        [System.ComponentModel.Description("هذا الكود منتهي")]
        ErrorCode16 = 16,

        /// <summary>
        /// Codes 16 and 51 carry the same description text.
        /// </summary>
        [System.ComponentModel.Description("هذا الكود منتهي")]
        ErrorCode51 = 51
        #endregion
    }
}
