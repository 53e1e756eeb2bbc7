/*
 * Holds string constants whose identifiers name pages, tab pages, dialogs and views. Most use
 * nameof, so each such value equals its identifier exactly and changes whenever the identifier is
 * renamed. A few are string literals, some equal to their identifier and some not. All values in
 * the class are distinct. Because they are const, they are copied into the compiled code of every
 * caller, so a changed value reaches callers in other assemblies only after those are rebuilt.
 */
namespace Evvotix.Constant
{
    public static class NavigationPath
    {
        public const string SplashScreenPage = nameof(SplashScreenPage);
        public const string SelectDebugReleasePage = nameof(SelectDebugReleasePage);
        public const string LandingPage = nameof(LandingPage);
        public const string ForgetPasswordPage = nameof(ForgetPasswordPage);
        public const string ResetPasswordPage = nameof(ResetPasswordPage);
        public const string MainPage = nameof(MainPage);
        public const string LoginPage = nameof(LoginPage);
        /// <summary>
        /// Written as a literal that matches the identifier, so unlike the nameof members around
        /// it, renaming the constant leaves the string unchanged.
        /// </summary>
        public const string LoginFormPage = "LoginFormPage";
        /// <summary>
        /// The value, UserRoleLandingPage, differs from the identifier UserRolePage, so code
        /// comparing against the string must use the value rather than the constant's name.
        /// </summary>
        public const string UserRolePage = "UserRoleLandingPage";
        public const string RegisterationPage = nameof(RegisterationPage);
        /// <summary>
        /// A literal equal to its identifier; like LoginFormPage, it stays the same if the constant
        /// is renamed.
        /// </summary>
        public const string RegisterationFormPage = "RegisterationFormPage";
       
        public const string VerificationMessagePage = nameof(VerificationMessagePage);
        public const string VerificationEmailPage = nameof(VerificationEmailPage);
        /// <summary>
        /// UpdateUserProfile and UpdateUserProfileForm lack the Page suffix yet still hold their
        /// own names as values; the suffix is not part of any rule here.
        /// </summary>
        public const string UpdateUserProfile = nameof(UpdateUserProfile);
        public const string UpdateUserProfileForm = nameof(UpdateUserProfileForm);
        public const string ParentHomePage = nameof(ParentHomePage);
        /// <summary>
        /// Tab page entries such as this sit beside their page counterpart, here ParentHomePage,
        /// and hold a separate string.
        /// </summary>
        public const string ParentHomeTabPage = nameof(ParentHomeTabPage);     
        public const string ParentAddingStudentPage = nameof(ParentAddingStudentPage);
        public const string ParentSendInvitationPage = nameof(ParentSendInvitationPage);
        public const string ParentRegisterStudentPage = nameof(ParentRegisterStudentPage);
        public const string SubjectAddationPage = nameof(SubjectAddationPage);
        public const string StaticContentPage = nameof(StaticContentPage);
        public const string VideoContentPage = nameof(VideoContentPage);
        public const string CompitationContentPage = nameof(CompitationContentPage);
        public const string StudentHomePage = nameof(StudentHomePage);
        /// <summary>
        /// StudentHomePageRefac holds its own distinct string, so it is not interchangeable with
        /// StudentHomePage even though the names share a prefix.
        /// </summary>
        public const string StudentHomePageRefac = nameof(StudentHomePageRefac);
        public const string SubjectProgressPage = nameof(SubjectProgressPage);
        public const string FirstPage = nameof(FirstPage);
        public const string StudentHomeTabPage = nameof(StudentHomeTabPage);
        public const string SubjectIndexPage = nameof(SubjectIndexPage);
        public const string TeacherHomePage = nameof(TeacherHomePage);
        public const string TeacherHomeTabPage = nameof(TeacherHomeTabPage);
        public const string TeacherAddingSubjectPage = nameof(TeacherAddingSubjectPage);
        public const string StudentProgressCalendarPage = nameof(StudentProgressCalendarPage);
        public const string StudentProgressTimelinePage = nameof(StudentProgressTimelinePage);
        public const string StudentSubjectProgressReportPage = nameof(StudentSubjectProgressReportPage);
        public const string NotificationPage = nameof(NotificationPage);
        public const string InvitationsPage = nameof(InvitationsPage);
        public const string PrizesPage = nameof(PrizesPage);
        public const string StudentLOActivityPage = nameof(StudentLOActivityPage);
        public const string LOPage = nameof(LOPage);
        public const string LOVideoPage = nameof(LOVideoPage);
        public const string InActiveLOPage = nameof(InActiveLOPage);
        public const string AccountSettingPage = nameof(AccountSettingPage);
        public const string AccountSettingFormPage = nameof(AccountSettingFormPage);
        public const string ViewSubjectsPage = nameof(ViewSubjectsPage);
        public const string QuizPage = nameof(QuizPage);
        public const string QuizFormPage = nameof(QuizFormPage);
        public const string StudentAddClassPage = nameof(StudentAddClassPage);
        public const string ClassesPage = nameof(ClassesPage); 
        public const string StudentClassesPage = nameof(StudentClassesPage);
        public const string StudentClassActivityPage = nameof(StudentClassActivityPage);
        public const string StudentActivityDetailPage = nameof(StudentActivityDetailPage);
        public const string StudentActivityQuizPage = nameof(StudentActivityQuizPage);
        public const string StudentActivityQuizFormPage = nameof(StudentActivityQuizFormPage);
        /// <summary>
        /// The dialog and view entries from here down sit in the same class as the pages and follow
        /// the same nameof rule, so each has a value distinct from every page name.
        /// </summary>
        public const string QuizFinishDialog = nameof(QuizFinishDialog);
        public const string QuizActivityFinishDialog = nameof(QuizActivityFinishDialog);
        public const string QuizActivityExitDialog = nameof(QuizActivityExitDialog);
        public const string PasswordDialogView = nameof(PasswordDialogView);
        public const string EmailDialogView = nameof(EmailDialogView);
        public const string MobileDialogView = nameof(MobileDialogView);
        public const string QuizLessonDialog = nameof(QuizLessonDialog);
        public const string ClassesDialog = nameof(ClassesDialog);
        public const string NewClassesDialog = nameof(NewClassesDialog);
        public const string LoadingDialogView = nameof(LoadingDialogView);
        public const string DeleteStudentClassDialog = nameof(DeleteStudentClassDialog);
        public const string LockedLODialog = nameof(LockedLODialog);

        
        public const string NoInternetPage = nameof(NoInternetPage);



        public const string TeacherQuizResultPage = nameof(TeacherQuizResultPage);
        public const string ShowQuizActivtyDetailsPage = nameof(ShowQuizActivtyDetailsPage);
        public const string TeacherQuizesPage = nameof(TeacherQuizesPage);
        public const string CreateClassPage = nameof(CreateClassPage);
        public const string TeacherCreateClassesFormPage = nameof(TeacherCreateClassesFormPage);
        public const string TeacherEditClassesFormPage = nameof(TeacherEditClassesFormPage);
        public const string EditClassPage = nameof(EditClassPage);
        public const string ViewStudentsInsideClassPage = nameof(ViewStudentsInsideClassPage);
        public const string ViewStudentDetailsInsideClassPage = nameof(ViewStudentDetailsInsideClassPage);
        public const string ViewStudentStatisticsInsideClassPage = nameof(ViewStudentStatisticsInsideClassPage);
        public const string ViewClassActivityPage = nameof(ViewClassActivityPage);
        public const string TeacherQuizCreatePage = nameof(TeacherQuizCreatePage);
        public const string ViewClassDetailsPage = nameof(ViewClassDetailsPage);
        public const string ClassStudentsPage = nameof(ClassStudentsPage);
        public const string ClassStudentDetailPage = nameof(ClassStudentDetailPage);
        public const string ClassStudentActivityPage = nameof(ClassStudentActivityPage);
     
        public const string AssignmentsPage = nameof(AssignmentsPage);      
        /// <summary>
        /// The value is CreateAssignmentPage, singular, while the identifier is
        /// CreateAssignmentsPage, plural; lookups by string must use the singular form.
        /// </summary>
        public const string CreateAssignmentsPage = "CreateAssignmentPage";
        public const string StudentAssignmentDetailPage = nameof(StudentAssignmentDetailPage);
        public const string TeacherActivityReportPage = nameof(TeacherActivityReportPage);
        public const string StudentClassAnalyticsPage = nameof(StudentClassAnalyticsPage);

        /// <summary>
        /// LOLandScapePage and LOPortraitPage hold values separate from LOPage; choosing among them
        /// is left to callers.
        /// </summary>
        public const string LOLandScapePage = nameof(LOLandScapePage);
        public const string LOPortraitPage = nameof(LOPortraitPage);
        public const string InActivePortraitPage = nameof(InActivePortraitPage);
        /// <summary>
        /// The value InActiveLandScapePage uses a capital S, matching LOLandScapePage, while the
        /// identifier spells Landscape; an ordinal, case-sensitive comparison treats the two
        /// spellings as different strings.
        /// </summary>
        public const string InActiveLandscapePage = "InActiveLandScapePage";
        public const string LOExercisePage = nameof(LOExercisePage);
        public const string LOGameLandPage = nameof(LOGameLandPage);
        public const string ClassSearchTabPage = nameof(ClassSearchTabPage);
        public const string ExamsAndReviews = nameof(ExamsAndReviews);
        public const string SubscriptionPage = nameof(SubscriptionPage);
       
        /// <summary>
        /// Its value keeps the identifier's spelling, Subscribtion, which differs from the
        /// Subscription stem of SubscriptionPage and SubscriptionGuidePage, so the two forms are
        /// not interchangeable as strings.
        /// </summary>
        public const string SubscribtionFormPage = nameof(SubscribtionFormPage);
        public const string ConfirmPage = nameof(ConfirmPage);
        public const string FawrySubscriptionPage = nameof(FawrySubscriptionPage);
        public const string SubjectTimePlanPage = nameof(SubjectTimePlanPage);

        /// <summary>
        /// A literal equal to its identifier rather than nameof, so renaming the constant would
        /// leave this value as SubscriptionGuidePage.
        /// </summary>
        public const string SubscriptionGuidePage = "SubscriptionGuidePage";
        public const string ParentGuidePage = nameof(ParentGuidePage);

        public const string ParentSubjectsHomePage = nameof(ParentSubjectsHomePage);

        public const string ViewTeacherPage = nameof(ViewTeacherPage);

        public const string ViewClassesPage = nameof(ViewClassesPage);
        
        public const string WaslaGamePage = nameof(WaslaGamePage);

        public const string ChildProfilePage= nameof(ChildProfilePage);

        public const string ViewSubjectProgressPage = nameof(ViewSubjectProgressPage);


        public const string XamarinStylePage = nameof(XamarinStylePage);

        public const string ChatPage = nameof(ChatPage);


        /// <summary>
        /// The identifier is AskEvvotix but the value is AskEvvotixForm, which also keeps it
        /// distinct from AskEvvotixTeacher below.
        /// </summary>
        public const string AskEvvotix = "AskEvvotixForm";

        /// <summary>
        /// A literal matching its identifier; it shares the AskEvvotix prefix with the value above
        /// but differs from it in full.
        /// </summary>
        public const string AskEvvotixTeacher = "AskEvvotixTeacher";

        public const string TeacherSubjectHomePage = nameof(TeacherSubjectHomePage);


        public const string SubjectPlanTablePage = nameof(SubjectPlanTablePage);

        public const string StudentAssignmentReplyPage = nameof(StudentAssignmentReplyPage);

        /// <summary>
        /// Like the other nameof members, its value is its identifier, ForceUpdatePage; adding a
        /// constant whose value repeats an existing one would make two names refer to the same
        /// string.
        /// </summary>
        public const string ForceUpdatePage = nameof(ForceUpdatePage);
    }
}
