/*
 * Fills Prism's container. Services go in as singletons, so each is built on its first resolve and
 * that one object is handed to every view model that asks for it, while the user dialogs go in as
 * the library's existing instance. Pages go in as navigation routes named after their type unless
 * a name is passed, and dialogs go in for Prism's dialog service. A view model given beside a page
 * replaces the one the naming convention would look up. Nothing is resolved while these lines run,
 * so a service may be registered before or after the services its constructor takes.
 */
using Acr.UserDialogs;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Essentials.Interfaces;
using Xamarin.Forms;
using Core.EvvoTix.Core.Helper.Json;
using Core.EvvoTix.Core.Networking;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Networking;
using Evvotix.Services.Data;
using Evvotix.Services.Data.Authentication;
using Evvotix.Services.Data.JoySchool;
using Evvotix.Services.Data.LandingPage;
using Evvotix.Services.Data.LogService;
using Evvotix.Services.Data.Notification;
using Evvotix.Services.Data.Parent;
using Evvotix.Services.Data.Student;
using Evvotix.Services.Data.StudyClasses;
using Evvotix.Services.Data.Subscription;
using Evvotix.Services.Data.Teacher;
using Evvotix.Services.Data.TPay;
using Evvotix.Services.Data.TrackEvents;
using Evvotix.Services.Data.UserProfile;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Services.Interfaces.JoySchool;
using Evvotix.Services.Interfaces.LandingPage;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.Interfaces.StudyClasses;
using Evvotix.Services.Interfaces.Subscription;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Services.Interfaces.TPayService;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Services.Interfaces.UserProfile;
using Evvotix.ViewModels;
using Evvotix.ViewModels.Pages;
using Evvotix.ViewModels.Report;
using Evvotix.Views;
using Evvotix.Views.PopUps;

// The theme dictionaries hold abstract ImageSource values that only compiled XAML can create.
[assembly: Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]

namespace Evvotix
{
    /// <summary>
    /// The services the view models take and the pages the app navigates to, each with its view
    /// model where Prism's naming convention does not find it.
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Each line maps a key the container may later be asked for to what it builds. The route
        /// names added here are the segments navigation paths are made of, and the dialog names are
        /// what the dialog service opens.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // What Core.EvvoTix.Core's networking base resolves, and the user dialogs.
            containerRegistry.RegisterSingleton<IConnectivity, ConnectivityImplementation>();
            containerRegistry.RegisterSingleton<IJsonController, JsonController>();
            // Any constructor asking for System.Net.Http.IHttpClientFactory receives the app's own
            // HttpClientFactory, the same object every time.
            containerRegistry.RegisterSingleton<System.Net.Http.IHttpClientFactory, HttpClientFactory>();
            // RegisterInstance hands out the object UserDialogs.Instance holds when this line
            // runs; the container never constructs another.
            containerRegistry.RegisterInstance<IUserDialogs>(UserDialogs.Instance);

            // Services.
            containerRegistry.RegisterSingleton<ISettingsService, SettingsService>();
            // Like every singleton here, these services keep whatever state they hold for the
            // whole run and share it among all the pages and view models that take them.
            containerRegistry.RegisterSingleton<IPrefernceSetting, PrefernceSetting>();
            containerRegistry.RegisterSingleton<ILoadingPageService, LoadingPageService>();
            containerRegistry.RegisterSingleton<ICloudLogService, CloudLogService>();
            containerRegistry.RegisterSingleton<IConnectionService, ConnectionService>();
            containerRegistry.RegisterSingleton<IAppConfig, AppConfigService>();
            containerRegistry.RegisterSingleton<IRemoteConfigurationService, RemoteConfigurationService>();
            containerRegistry.RegisterSingleton<IHomeService, HomeService>();
            containerRegistry.RegisterSingleton<IYouTubeHttpService, YouTubeHttpService>();
            containerRegistry.RegisterSingleton<IChatService, ChatServices>();
            containerRegistry.RegisterSingleton<ITrackEventsServices, TrackEventsServices>();
            containerRegistry.RegisterSingleton<ITrackSubscriptionEvents, TrackSubscriptionEvents>();
            containerRegistry.RegisterSingleton<INotificationService, NotificationService>();
            containerRegistry.RegisterSingleton<IInvitationService, InvitationService>();
            // Sign in and the account.
            containerRegistry.RegisterSingleton<IAuthenticationService2, AuthenticationService2>();
            containerRegistry.RegisterSingleton<IFacebookService, FacebookService>();
            containerRegistry.RegisterSingleton<IGoogleService, GoogleService>();
            containerRegistry.RegisterSingleton<IMicrosoftAuthService, MicrosoftAuthService>();
            containerRegistry.RegisterSingleton<IUserProfileService, UserProfileService>();
            containerRegistry.RegisterSingleton<IAccountSettingService, AccountSettingService>();
            // Student.
            containerRegistry.RegisterSingleton<IBaseSubjectService<AvailableSubjectDTO>, BaseSubjectService>();
            containerRegistry.RegisterSingleton<IStudentHomeService, StudentHomeService>();
            containerRegistry.RegisterSingleton<ISubjectIndexService, SubjectIndexService>();
            containerRegistry.RegisterSingleton<ILOActivityService, LOActivityService>();
            containerRegistry.RegisterSingleton<IStudentLOActivityService, StudentLOActivityService>();
            containerRegistry.RegisterSingleton<IQuizService, QuizService>();
            containerRegistry.RegisterSingleton<IGameLandService, GameLandService>();
            containerRegistry.RegisterSingleton<IStudentAddClassService, StudentAddClassService>();
            containerRegistry.RegisterSingleton<IStudentAssignmentService, StudentAssignmentService>();
            containerRegistry.RegisterSingleton<IStudentClassActivityService, StudentClassActivityService>();
            containerRegistry.RegisterSingleton<IStudenProgressReportService, StudentProgressReportService>();
            // The interface and its implementation have unrelated names, so this line is where
            // IStudentTimelineService is tied to StudentProgressTimelineReportService.
            containerRegistry.RegisterSingleton<IStudentTimelineService, StudentProgressTimelineReportService>();
            containerRegistry.RegisterSingleton<IStudentRewards, StudentRewardsService>();
            containerRegistry.RegisterSingleton<IStudyClass, StudyClassService>();
            containerRegistry.RegisterSingleton<IJoySchoolService, JoySchoolService>();
            // Parent.
            containerRegistry.RegisterSingleton<IParentMainService, ParentMainService>();
            containerRegistry.RegisterSingleton<IParentStudentService, ParentStudentService>();
            containerRegistry.RegisterSingleton<ISubjectAddationService, SubjectAddationService>();
            containerRegistry.RegisterSingleton<ISubjectProgressService, SubjectProgressService>();
            // Teacher.
            containerRegistry.RegisterSingleton<ITeacherServices, TeacherServices>();
            containerRegistry.RegisterSingleton<ITeacherQuizService, TeacherQuizService>();
            containerRegistry.RegisterSingleton<ITeacherAssignmentService, TeacherAssignmentService>();
            containerRegistry.RegisterSingleton<ITeacherReportService, TeacherReportsService>();
            // Subscription.
            containerRegistry.RegisterSingleton<ISubscriptionService, SubscriptionService>();
            containerRegistry.RegisterSingleton<IPromoCodeService, PromoCodeService>();
            containerRegistry.RegisterSingleton<ITPayService, TPayService>();

            // Pages.
            containerRegistry.RegisterForNavigation<NavigationPage>();
            // With one type argument, the page's view model comes from Prism's naming convention.
            // With two, the named view model is used even where its name would not match.
            containerRegistry.RegisterForNavigation<SplashScreenPage, SplashScreenPageViewModel>();
            containerRegistry.RegisterForNavigation<LandingPage>();
            containerRegistry.RegisterForNavigation<NoInternetPage>();
            containerRegistry.RegisterForNavigation<VideoContentPage>();
            containerRegistry.RegisterForNavigation<StaticContentPage>();
            containerRegistry.RegisterForNavigation<CompitationContentPage>();
            containerRegistry.RegisterForNavigation<ForceUpdatePage>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentHomeTabPage>();
            containerRegistry.RegisterForNavigation<Views.Parent.ParentHomeTabPage>();
            containerRegistry.RegisterForNavigation<TeacherHomeTabPage>();

            // Popups opened with new, paired off the naming convention.
            ViewModelLocationProvider.Register<SideMenuPopUpPage, SideMenuViewModel>();

            // Platform: the subscription guide of an app link; the server choice (nothing leads to it).
            containerRegistry.RegisterForNavigation<Views.AppLink.SubscriptionGuidePage>();
            containerRegistry.RegisterForNavigation<SelectDebugReleasePage, SelectDebugReleasePageViewModel>();
            // Account: sign in, sign up, profile form, verification, password reset.
            containerRegistry.RegisterForNavigation<LoginFormPage, PagesViewModel.LoginFormPageViewModel>();
            containerRegistry.RegisterForNavigation<RegisterationFormPage, PagesViewModel.RegisterFormPageViewModel>();
            containerRegistry.RegisterForNavigation<UpdateUserProfileForm, UpdateUserProfileFormViewModel>();
            containerRegistry.RegisterForNavigation<VerificationMessagePage, VerificationMessageViewModel>();
            containerRegistry.RegisterForNavigation<VerificationEmailPage, VerificationEmailPageViewModel>();
            containerRegistry.RegisterForNavigation<ForgetPasswordPage, ForgetPasswordPageViewModel>();
            containerRegistry.RegisterForNavigation<ResetPasswordPage, ResetPasswordPageViewModel>();
            // Learning: the student home (a tab), subject choice, subject index and the lesson's objects.
            ViewModelLocationProvider.Register<Views.Student.StudentHomePageRefac, ViewModels.Student.StudentHomePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Parent.SubjectAddationPage, ViewModels.Parent.SubjectAddationViewModel>();
            // With no view model given, the default convention swaps the Views part of the page's
            // namespace for ViewModels and appends ViewModel. So this page pairs with
            // ViewModels.Student.SubjectIndexPageViewModel if that type exists, and renaming
            // either type breaks the match without a build error.
            containerRegistry.RegisterForNavigation<Views.Student.SubjectIndexPage>();
            // The view model's name is not the page's name plus ViewModel, so only this explicit
            // pairing connects them. Dropping the second type argument would leave the page
            // without StudentLOPageViewModel.
            containerRegistry.RegisterForNavigation<Views.Student.StudentLOActivityPage, ViewModels.Student.StudentLOPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Student.InActivePortraitPage>();
            containerRegistry.RegisterForNavigation<Views.Student.LOVideoPage>();
            containerRegistry.RegisterForNavigation<Views.Student.LOExercisePage>();
            containerRegistry.RegisterForNavigation<Views.Student.LOLandScapePage>();
            containerRegistry.RegisterForNavigation<Views.Student.LOPortraitPage>();
            containerRegistry.RegisterForNavigation<Views.Student.QuizFormPage, ViewModels.Student.QuizFormPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Student.PrizesPage>();
            containerRegistry.RegisterForNavigation<Views.Report.StudentProgressCalendarPage>();
            containerRegistry.RegisterForNavigation<Views.Report.StudentProgressTimelinePage>();
            containerRegistry.RegisterForNavigation<Views.Report.StudentSubjectProgressReportPage>();
            containerRegistry.RegisterForNavigation<Views.Report.SubjectProgressPage>();

            // Subscription: the offers form (app link, locked object, child profile), the PIN
            // confirmation, Fawry's page, and the older e-wallet page (nothing leads to it).
            containerRegistry.RegisterForNavigation<Views.Subscription.SubscribtionFormPage>();
            containerRegistry.RegisterForNavigation<Views.Subscription.ConfirmPage>();
            containerRegistry.RegisterForNavigation<Views.Subscription.FawrySubscriptionPage>();
            containerRegistry.RegisterForNavigation<Views.Subscription.SubscriptionPage>();
            // Classes: the teacher's home, subjects, plan, classes and their students.
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherHomePage, TeacherHomePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ViewSubjectsPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherAddingSubjectPage, ViewModels.Teacher.TeacherAddSubjectPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherSubjectHomePage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.SubjectPlanTablePage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ClassesPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherCreateClassesFormPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ViewClassDetailsPage>();
            // The doubled "PagePage" in the view model's name keeps the convention from finding
            // it, so the pairing must stay explicit.
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherEditClassesFormPage, ViewModels.Teacher.TeacherEditClassesFormPagePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ViewClassActivityPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ViewStudentsInsideClassPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ViewStudentDetailsInsideClassPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ViewStudentStatisticsInsideClassPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ClassStudentsPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ClassStudentDetailPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ClassStudentActivityPage>();
            containerRegistry.RegisterForNavigation<Views.Report.StudentClassAnalyticsPage, StudentClassAnalyticsViewModel>();
            // RegisterDialog makes DeleteStudentClassDialog openable through Prism's dialog
            // service under its type name, with the given view model as its binding context.
            containerRegistry.RegisterDialog<DeleteStudentClassDialog, ViewModels.PopUps.DeleteStudentFromClassDialogViewModel>();

            // Classes: the student's classes, class activities and quizzes, assignments.
            containerRegistry.RegisterForNavigation<Views.Student.StudentClassesPage>();
            // The page lives under Views.TabTemplates while its view model lives under
            // ViewModels.Student, so the namespaces alone would not pair them.
            containerRegistry.RegisterForNavigation<Views.TabTemplates.ClassSearchTabPage, ViewModels.Student.ClassSearchTabPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentClassActivityPage>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentActivityDetailPage>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentActivityQuizFormPage>();
            // Assignment view models sit one namespace deeper than their pages, which the
            // convention does not follow.
            containerRegistry.RegisterForNavigation<Views.Student.StudentAssignmentDetailPage, ViewModels.Student.Assignment.StudentAssignmentDetailPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentAssignmentReplyPage, ViewModels.Student.Assignment.StudentAssignmentReplyPageViewModel>();

            // Classes: the teacher's quizzes, assignments, their results and the monthly report.
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherQuizesPage>();
            // The page and view model names differ (QuizCreatePage against
            // CreateQuizFormViewModel), so the pairing has to be written out.
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherQuizCreatePage, ViewModels.Teacher.TeacherCreateQuizFormViewModel>();
            // NewClassesDialog and the older ClassesDialog further down both use
            // ClassesDialogViewModel, each under its own dialog name.
            containerRegistry.RegisterDialog<NewClassesDialog, ViewModels.PopUps.ClassesDialogViewModel>();
            containerRegistry.RegisterForNavigation<Views.Teacher.AssignmentsPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.CreateAssignmentPage, ViewModels.Teacher.CreateAssignmentFormPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherQuizResultPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.ShowQuizActivtyDetailsPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.TeacherActivityReportPage>();

            // Account: settings and its dialogs, Ask Evvotix. The student's log out goes to
            // "/LoginPage", the route of the old log-in page: it shows the log-in form.
            containerRegistry.RegisterForNavigation<LoginFormPage, PagesViewModel.LoginFormPageViewModel>("LoginPage");
            containerRegistry.RegisterForNavigation<AccountSettingFormPage, AccountSettingFormPageViewModel>();
            containerRegistry.RegisterDialog<PasswordDialogView, ViewModels.PopUps.PasswordDialogViewModel>();
            containerRegistry.RegisterDialog<EmailDialogView, ViewModels.PopUps.EmailDialogViewModel>();
            containerRegistry.RegisterForNavigation<Views.Parent.AskEvvotixForm, ViewModels.Parent.AskEvvotixFormViewModel>();
            // The view model has the same name as the page and no ViewModel suffix, so the
            // convention would never find it.
            containerRegistry.RegisterForNavigation<Views.Teacher.AskEvvotixTeacher, ViewModels.Teacher.AskEvvotixTeacher>();
            // The homes' tabs.
            containerRegistry.RegisterForNavigation<NotificationPage>();
            containerRegistry.RegisterForNavigation<InvitationsPage>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentProfilePage>();

            // Parent: the home with the children, adding a child, the child profile and its pages.
            containerRegistry.RegisterForNavigation<Views.Parent.ParentHomePage, ViewModels.Parent.PartentMainViewModel>();
            containerRegistry.RegisterForNavigation<Views.Parent.ChildProfilePage, ViewModels.Parent.ChildProfilePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Parent.ParentSubjectsHomePage>();
            containerRegistry.RegisterForNavigation<Views.Parent.ViewTeacherPage>();
            containerRegistry.RegisterForNavigation<Views.Parent.ViewClassesPage>();
            containerRegistry.RegisterForNavigation<Views.Parent.ParentAddingStudentPage>();
            containerRegistry.RegisterForNavigation<Views.Parent.ParentSendInvitationPage>();
            containerRegistry.RegisterForNavigation<Views.Parent.ParentRegisterStudentPage, ViewModels.Parent.ParentRegisterStudentViewModel>();
            containerRegistry.RegisterForNavigation<Views.Parent.ViewSubjectProgressPage>();
            containerRegistry.RegisterForNavigation<Views.Parent.ParentGuidePage>();

            // Older copies of screens and dialogs that no job reaches, under their route names.
            containerRegistry.RegisterForNavigation<RegisterationPage>();
            containerRegistry.RegisterForNavigation<UpdateUserProfile>();
            // AccountSettingPage has its own view model, separate from
            // AccountSettingFormPageViewModel, so the two settings screens do not share state
            // through their view models.
            containerRegistry.RegisterForNavigation<AccountSettingPage, AccountSettingPageViewModel>();
            // This older StudentHomePage keeps a route, while StudentHomePageRefac, paired with
            // the same view model above, has none.
            containerRegistry.RegisterForNavigation<Views.Student.StudentHomePage, ViewModels.Student.StudentHomePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Student.InActiveLOPage>();
            // The route is the name held in NavigationPath.InActiveLandscapePage rather than the
            // type name, so only a path built from that constant reaches this page.
            containerRegistry.RegisterForNavigation<Views.Student.InActiveLandScapePage, ViewModels.Student.InactiveLandScapePageViewModel>(NavigationPath.InActiveLandscapePage);
            containerRegistry.RegisterForNavigation<Views.Student.LOGameLandPage>();
            containerRegistry.RegisterForNavigation<Views.Student.QuizPage>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentActivityQuizPage>();
            containerRegistry.RegisterForNavigation<Views.Student.StudentAddClassPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.CreateClassPage>();
            containerRegistry.RegisterForNavigation<Views.Teacher.EditClassPage>();
            containerRegistry.RegisterForNavigation<Views.AppLink.ExamsAndReviews>();
            // The view model's name is spelled "Quish" as declared, which no convention lookup
            // from QuizFinishDialog would produce.
            containerRegistry.RegisterDialog<QuizFinishDialog, ViewModels.PopUps.QuishFinishDialogViewModel>();
            containerRegistry.RegisterDialog<QuizActivityFinishDialog, ViewModels.PopUps.QuizActivityFinishDialogViewModel>();
            containerRegistry.RegisterDialog<QuizActivityExitDialog, ViewModels.PopUps.QuizActivityExitDialogViewModel>();
            containerRegistry.RegisterDialog<ClassesDialog, ViewModels.PopUps.ClassesDialogViewModel>();
            // QuizLessonDialogViewModel sits directly in ViewModels, not in ViewModels.PopUps like
            // the other dialog view models.
            containerRegistry.RegisterDialog<QuizLessonDialog, ViewModels.QuizLessonDialogViewModel>();
            containerRegistry.RegisterDialog<LoadingDialogView, ViewModels.PopUps.LoadingDialogViewModel>();
        }
    }
}
