/*
 * Shows a parent one child's profile and lets the parent act on it. Initialize takes the child
 * from the "Child" navigation parameter and calls FetchChildProfileFlow, which runs GetChildData
 * to load subjects, teachers and classes for a term through the parent service, then derives
 * IsSubscribed and the current term index. The commands open subject, teacher, class and
 * subscription pages, reload data for a chosen term, switch into the child's account, or remove
 * the child after a popup confirmation. All nine commands observe the inherited CanNavigate flag,
 * and each handler clears it while it works and sets it again afterwards, so a second tap is
 * blocked while one action is running.
 */
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Evvotix.Models;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Evvotix.Constant;
using Evvotix.Services.Interfaces.Parent;
using System.Threading;
using Evvotix.Views.PopUps;
using Evvotix.Models.Enums;
using Evvotix.ViewModels.Design.Iterator;
using Evvotix.DTO;

namespace Evvotix.ViewModels.Parent
{
    public class ChildProfilePageViewModel : ViewModelBase
    {

        #region Services

        /// <summary>
        /// Provides the child profile data in GetChildData and the removal in ApplyDelete; both
        /// calls are keyed on Child.UserId.
        /// </summary>
        private readonly IParentStudentService _parentService;
        /// <summary>
        /// Handed only to SettingForLoggedUserHandler when the parent switches into the child's
        /// account.
        /// </summary>
        private readonly IPrefernceSetting _prefernceSetting;
        /// <summary>
        /// Used only by TrackSubscriptionClick, before the subscription page opens.
        /// </summary>
        private readonly ITrackSubscriptionEvents _trackSubscriptionEvents;
        #endregion

        #region Command
        /// <summary>
        /// SUBJECT COMMAND HANDLER
        /// </summary>
        private DelegateCommand<object> _subjectNavigatingCommand;
        /// <summary>
        /// Each command property uses the same setter pattern: it returns early when the new value
        /// equals the current one, so no change notification is raised. Each command is assigned
        /// once, in the constructor.
        /// </summary>
        public DelegateCommand<object> SubjectNavigatingCommand
        {
            get => _subjectNavigatingCommand;
            set
            {
                if (object.Equals(SubjectNavigatingCommand, value))
                {
                    return;
                }
                _subjectNavigatingCommand = value;
                OnPropertyChanged(nameof(SubjectNavigatingCommand));
            }
        }

        /// <summary>
        /// TEACHER COMMAND HANDLER
        /// </summary>
        private DelegateCommand<object> _teacherNavigatingCommand;
        public DelegateCommand<object> TeacherNavigatingCommand
        {
            get => _teacherNavigatingCommand;
            set
            {
                if (object.Equals(TeacherNavigatingCommand, value))
                {
                    return;
                }
                _teacherNavigatingCommand = value;
                OnPropertyChanged(nameof(TeacherNavigatingCommand));
            }
        }

        /// <summary>
        /// CLASS COMMAND HANDLER
        /// </summary>
        private DelegateCommand<object> _classNavigatingCommand;
        public DelegateCommand<object> ClassNavigatingCommand
        {
            get { return _classNavigatingCommand; }
            set
            {
                if (object.Equals(ClassNavigatingCommand, value))
                {
                    return;
                }
                _classNavigatingCommand = value;
                OnPropertyChanged(nameof(ClassNavigatingCommand));
            }
        }

        /// <summary>
        /// SUBSCRIBE BUTTON COMMAND HANDLER
        /// </summary>
        private DelegateCommand _subscribeNavigationgCommand;
        public DelegateCommand SubscribeNavigationgCommand
        {
            get { return _subscribeNavigationgCommand; }
            set
            {
                if (object.Equals(_subscribeNavigationgCommand, value))
                {
                    return;
                }
                _subscribeNavigationgCommand = value;
                OnPropertyChanged(nameof(SubscribeNavigationgCommand));
            }
        }

        /// <summary>
        /// REMOVE STUDENT BTN
        /// </summary>
        private DelegateCommand _removeStudentCommand;
        public DelegateCommand RemoveStudentCommand
        {
            get { return _removeStudentCommand; }
            set
            {
                if (object.Equals(_removeStudentCommand, value))
                {
                    return;
                }
                _removeStudentCommand = value;
                OnPropertyChanged(nameof(RemoveStudentCommand));
            }
        }

        /// <summary>
        /// CONFIRM REMOVE STUDENT
        /// </summary>
        private DelegateCommand _applyDeleteCommand;
        public DelegateCommand ApplyDeleteCommand
        {
            get { return _applyDeleteCommand; }
            set
            {
                if (object.Equals(_applyDeleteCommand, value))
                {
                    return;
                }
                _applyDeleteCommand = value;
                OnPropertyChanged(nameof(ApplyDeleteCommand));
            }
        }


        #endregion

        #region Button Commands

        /// <summary>
        /// FILTER TERM COMMAND
        /// </summary>
        private DelegateCommand<Term> _filterTermCommand;
        /// <summary>
        /// Receives the Term that the view binds as the command parameter; FilterTermCommandHandler
        /// reloads the profile for that term's TermId.
        /// </summary>
        public DelegateCommand<Term> FilterTermCommand
        {
            get { return _filterTermCommand; }
            set
            {
                if (object.Equals(FilterTermCommand, value))
                {
                    return;
                }
                _filterTermCommand = value;
                OnPropertyChanged(nameof(FilterTermCommand));
            }
        }

        /// <summary>
        /// CHILD SWITCH ACCOUNT COMMAND  =>
        /// FORWORD USER TO CHILD HOME PAGE
        /// </summary>
        private DelegateCommand _childSwitchAccountCommand;
        public DelegateCommand ChildSwitchAccountCommand
        {
            get => _childSwitchAccountCommand;
            set
            {
                if (object.Equals(ChildSwitchAccountCommand, value))
                {
                    return;
                }
                _childSwitchAccountCommand = value;
                OnPropertyChanged(nameof(ChildSwitchAccountCommand));
            }
        }

        #endregion

        #region Properites

        /// <summary>
        /// SUBJECT ITERATOR TO LOOP ON Data
        /// </summary>
        private Iterator<Subject> subjects;

        public Iterator<Subject> SubjectIterator
        {
            get => subjects;
            set
            {
                if (object.Equals(SubjectIterator, value))
                {
                    return;
                }
                subjects = value;
                OnPropertyChanged(nameof(SubjectIterator));
            }
        }
       
        /// <summary>
        /// COLLECTIONE REPO TO STORE AND LIST OF Subject
        /// </summary>
        private SubjectCollectionPattern subjectHistory;
        /// <summary>
        /// Created once in the constructor.
        /// </summary>
        public SubjectCollectionPattern SubjectHistory
        {
            get => subjectHistory;
            set
            {
                if (object.Equals(subjectHistory, value))
                {
                    return;
                }
                subjectHistory = value;
                RaisePropertyChanged(nameof(SubjectHistory));
            }
        }

        /// <summary>
        /// LIST OF Subject ITEMS ()
        /// </summary>
        private ObservableCollection<Subject> filteredSubjects;
        /// <summary>
        /// Replaced with a new collection on every successful load rather than changed in place, so
        /// bindings are refreshed through the property change. Its first item decides IsSubscribed.
        /// </summary>
        public ObservableCollection<Subject> FilteredSubjects
        {
            get => filteredSubjects;
            set
            {
                if (object.Equals(FilteredSubjects, value))
                {
                    return;
                }
                filteredSubjects = value;
                RaisePropertyChanged(nameof(FilteredSubjects));
            }
        }


        /// <summary>
        /// USER Item SELECTED BY USERS  
        /// </summary>
        private User _child;
        /// <summary>
        /// Set from the "Child" navigation parameter in Initialize. Its UserId, StudingYear and
        /// UserRole feed every service call and navigation parameter, so the handlers that read it
        /// rely on Initialize having received that key.
        /// </summary>
        public User Child
        {
            get => _child;

            set
            {
                if (object.Equals(_child, value))
                {
                    return;
                }
                _child = value;
                RaisePropertyChanged(nameof(Child));
            }
        }

        /// <summary>
        /// CHILD ID PROPERTY
        /// </summary>
        private string ChildId;

        /// <summary>
        /// GRADE PROPERTY
        /// </summary>
        private int grade;

        /// <summary>
        /// TERM PROPERTY
        /// </summary>
        private int term;

        /// <summary>
        /// TEACHER LIST PROPERTY
        /// </summary>
        private List<Models.Teacher> teacherList;
        /// <summary>
        /// Assigned directly from the profile DTO on each successful load, replacing the previous
        /// list.
        /// </summary>
        public List<Models.Teacher> TeacherList
        {
            get => teacherList;
            set
            {
                if (object.Equals(TeacherList, value))
                {
                    return;
                }
                teacherList = value;
                RaisePropertyChanged(nameof(TeacherList));

            }
        }

        /// <summary>
        /// CLASS LIST PROPERTY
        /// </summary>
        private List<Class> classList;
        public List<Class> ClassList
        {
            get => classList;
            set
            {
                if (object.Equals(ClassList, value))
                {
                    return;
                }
                classList = value;
                RaisePropertyChanged(nameof(ClassList));
            }
        }
        
        /// <summary>
        /// CURRENT TERM SELECTED
        /// </summary>
        private Term _currentselectedTerm;
        public Term CurrentSelectedTerm
        {
            get => _currentselectedTerm;
            set
            {
                if (object.Equals(_currentselectedTerm, value))
                {
                    return;
                }
                _currentselectedTerm = value;
                RaisePropertyChanged(nameof(CurrentSelectedTerm));
            }
        }
        #endregion

        /// <summary>
        /// Backing field for IsSubscribed, which FetchChildProfileFlow copies from the first loaded
        /// subject.
        /// </summary>
        private bool isSubscribed;

        /// <summary>
        /// GLOABAL PROPERTY
        /// </summary>
        public bool IsSubscribed
        {
            get
            {
                return this.isSubscribed;
            }
            set
            {

                // Prism's SetProperty also compares the values, so this check only skips a call
                // that would make no change.
                if (isSubscribed == value)
                {
                    return;
                }

                SetProperty(ref isSubscribed, value);

            }
        }
        /// <summary>
        /// Stores the services, creates SubjectHistory and builds every command. ApplyDelete and
        /// the refresh run through the inherited RunSafe wrapper; the other async handlers are
        /// awaited directly inside their lambdas.
        /// </summary>
        public ChildProfilePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
            IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService, IParentStudentService parentService, IPrefernceSetting prefernceSetting,
            ITrackSubscriptionEvents trackSubscriptionEvents)
                : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            //Setup Global Service
            _parentService = parentService;
            _trackSubscriptionEvents = trackSubscriptionEvents;
            _prefernceSetting = prefernceSetting;

            // INITIALIZE 
            SubjectHistory = new SubjectCollectionPattern();


            /// TERM FILTER HANDLER  
            FilterTermCommand = new DelegateCommand<Term>(async (Term obj) => await FilterTermCommandHandler(obj))
            .ObservesCanExecute(() => CanNavigate);

            /// SUBJECT HANDLER             
            SubjectNavigatingCommand = new DelegateCommand<object>(async (object obj) => await SubjectNavigatingHandler(obj))
            .ObservesCanExecute(() => CanNavigate);

            /// TEACHER HANDLER 
            TeacherNavigatingCommand = new DelegateCommand<object>(async (object obj) => await TeacherNavigatingHandler(obj))
            .ObservesCanExecute(() => CanNavigate);

            /// CLASS HANDLER             
            ClassNavigatingCommand = new DelegateCommand<object>(async (object obj) => await ClassNavigatingHandler(obj))
            .ObservesCanExecute(() => CanNavigate);

            // ChildSwitchAccountHandler is async void, so the lambda starts it and does not wait
            // for its navigation to finish.
            ChildSwitchAccountCommand = new DelegateCommand(() => ChildSwitchAccountHandler()).ObservesCanExecute(() => CanNavigate);
            SubscribeNavigationgCommand = new DelegateCommand(async () => await SubscribeNavigationgHandler()).ObservesCanExecute(() => CanNavigate);
            RemoveStudentCommand = new DelegateCommand(async () => await RemoveStudentHandler()).ObservesCanExecute(() => CanNavigate);
            ApplyDeleteCommand = new DelegateCommand(async () => await RunSafe(ApplyDelete())).ObservesCanExecute(() => CanNavigate);

            //Refrsh
            RefreshCommand = new DelegateCommand(async () => await RunSafe(RefreshHandler())).ObservesCanExecute(() => CanNavigate);
        }

        /// <summary>
        /// SET CAPCITY SWITCHING AS CHILD TO USE THIS ACC
        /// </summary>
        private async void ChildSwitchAccountHandler()
        {
            // Builds a chain of handlers: the base handler passes Child to the user-home handler,
            // which passes it to the logged-user settings handler, and then to the theme handler,
            // whose null successor ends the chain. GetNavigationPage is read only after the chain
            // has handled Child. The leading slash makes this an absolute Prism navigation, so the
            // page the chain named becomes the root of a new NavigationPage stack.
            CanNavigate = false;
            BaseNavigationHandler navigation =
              new BaseNavigationHandler(
                  new UserHomeNavigationHandler(new SettingForLoggedUserHandler(new SetUserThemeHandler(null), SettingsService, _prefernceSetting))
                  );
            navigation.handleNagigate(Child);
            string result = navigation.GetNavigationPage();
            await NavigationService.NavigateAsync($"/NavigationPage/{result}");
            CanNavigate = true;
        }

        /// <summary>
        /// REMOVING STUDENT FROM THIS PARENT ACC
        /// </summary>
        private async Task RemoveStudentHandler()
        {
            // Only shows the confirmation popup and hands ApplyDeleteCommand to it; the removal
            // itself runs in ApplyDelete. CanNavigate is set again once the popup has been pushed,
            // not when the user answers. This matters because ApplyDeleteCommand observes the same
            // flag and could not execute while it was false.
            CanNavigate = false;
            var result = new GeneralConfirmationPopup(
          $"هل تريد حذف الطالب ؟",
          GeneralTextType.Default,
          $"نعم",
          true,
          "لا",
          true,
          ApplyDeleteCommand,
          null,
          null,
          null,
          "حسناً");
            // The second argument turns off the push animation for the popup.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(result, false);
            CanNavigate = true;
        }

        /// <summary>
        /// APPLY DELETE FROM PARENT
        /// </summary>
        private async Task ApplyDelete()
        {
            CanNavigate = false;
            try
            {
                CancellationTokenSource cancellationToken = new CancellationTokenSource();
                // Removes the link between the parent (CurrentUser.UserId) and this child, sending
                // the child's id and role. The token source is never cancelled here, so this
                // method sets no time limit on the call.
                Error result = await _parentService.RemoveStudent(CurrentUser.UserId, Child.UserId, Child.UserRole, cancellationToken.Token);

                // An ErrorCode of 0 counts as success and returns to the previous page. Any other
                // code leaves the page open and shows no message from this method.
                if (result.ErrorCode == 0)
                {
                    await NavigationService.GoBackAsync();
                }
            }
            finally
            {
                // Restored on every path, so a failed or thrown removal leaves the page usable.
                CanNavigate = true;
            }
        }


        /// <summary>
        /// REDIRECT USER TO SUBSCRIPTION PAGE TO GET SUPSCIBED
        /// </summary>
        /// <returns></returns>
        private async Task SubscribeNavigationgHandler()
        {
            // Records the click before navigating. The form receives the child's StudingYear as
            // "GradeId", the child's UserId, and a fixed payment product name.
            CanNavigate = false;
            TrackSubscriptionClick();
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("GradeId", Child.StudingYear);
            parameters.Add("UserId", Child.UserId);
            parameters.Add("PaymentProduct", "EvvoTix");
            await NavigationService.NavigateAsync(nameof(Evvotix.Views.Subscription.SubscribtionFormPage), parameters);
            CanNavigate = true;
        }

        //Track  Upgrade Click
        private void TrackSubscriptionClick()
        {
            // Sends the fixed event name that identifies a subscribe tap.
            _trackSubscriptionEvents.SubscriptionClick("Subscribe_Click");
        }
        /// <summary>
        /// WHEN USER CLICK ON ANY SUBJECT 
        /// </summary>
        /// <param name="obj"> SUBECT INSTANCE TO BE SEND/NAVIGATE</param>
        /// <returns></returns>
        private async Task SubjectNavigatingHandler(object obj)
        {
            // The `as` cast yields null when the parameter is not a Subject, and that null is
            // still passed on as "Subject".
            CanNavigate = false;
            var subject = obj as Subject;
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("Subject", subject);
            await NavigationService.NavigateAsync(nameof(Evvotix.Views.Parent.ParentSubjectsHomePage), parameters);
            CanNavigate = true;
        }

        private async Task TeacherNavigatingHandler(object obj)
        {
            CanNavigate = false;
            // Unlike the subject and class pages, the teacher page also receives the child's id
            // and StudingYear as "StudentId" and "Grade", alongside the teacher.
            var teacher = obj as Models.Teacher;
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("Teacher", teacher);
            parameters.Add("StudentId", Child.UserId);
            parameters.Add("Grade", Child.StudingYear);
            await NavigationService.NavigateAsync(nameof(Evvotix.Views.Parent.ViewTeacherPage), parameters);
            CanNavigate = true;
        }

        private async Task ClassNavigatingHandler(object obj)
        {
            CanNavigate = false;
            // As with the other handlers, a parameter that is not a Class arrives at the page as a
            // null "Class".
            var classLive = obj as Class;
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("Class", classLive);
            await NavigationService.NavigateAsync(nameof(Evvotix.Views.Parent.ViewClassesPage), parameters);
            CanNavigate = true;
        }
        //Handle User Selecting term to filter By that Term
        private async Task FilterTermCommandHandler(Term obj)
        {
            // A null term leaves the data unchanged. Otherwise GetChildData loads the chosen
            // TermId and also records it in the term field, which sets the term that a later
            // refresh reloads.
            CanNavigate = false;
            if (obj is not null)
            {
                Term selectedTerm = obj as Term;
                if (selectedTerm is null)
                {
                    CanNavigate = true;
                    return;
                }
                await RunSafe(GetChildData(selectedTerm.TermId));
            }
            CanNavigate = true;
        }
        /// <summary>
        /// OVERRIDE HANDLER THAT HANDLE  IF USER SPECIFIC SELECTED A USER AND ALNAVIGATE TO IT 
        /// THEN INVOKE THIS METHOD BY INPUT SELECTED USER TO DISPLAY
        /// </summary>
        /// <param name="parameters"></param>
        public override async void Initialize(INavigationParameters parameters)
        {
            // Does nothing unless the "Child" key is present. The inherited CurrentTerm value is
            // passed on as the term to load. Because the method is async void, navigation does not
            // wait for the load to finish.
            if (parameters.ContainsKey("Child"))
            {
                Child = parameters.GetValue<User>("Child");
                await FetchChildProfileFlow(CurrentTerm);
            }
        }

        /// <summary>
        /// REFRESHING HANLDER WHEN USER TAP ON REFRESH
        /// </summary>
        /// <returns></returns>
        private async Task RefreshHandler()
        {
            // Refresh reloads the term that GetChildData last asked for.
            await GetChildData(term);
        }

        /// <summary>
        /// FETCH CONTENT OF CHILD FOR THE GIVEN TERM AND DISPLAY
        /// </summary>
        /// <param name="_term"></param>
        /// <returns></returns>
        private async Task FetchChildProfileFlow(int _term)
        {
            // GetChildData catches its own exceptions. If a load fails, FilteredSubjects keeps its
            // earlier value, which is null on the first load, so both blocks below are skipped.
            // Only the first subject is checked: with subjects [A (Subscribed true), B (Subscribed
            // false)], IsSubscribed becomes true.
            await RunSafe(GetChildData(_term));
            if (FilteredSubjects != null && FilteredSubjects.Count > 0)
            {
                // IF HAS SUbjectS EQUAL TO 0 THEN NO TRIGER SET
                // IF HAS SUBJECT OR COUNT NOT EQUAL 0 
                IsSubscribed = FilteredSubjects[0].Subscribed;
            }
            // GETTING TERM 
            if (FilteredSubjects != null && FilteredSubjects.Count > 0)
            {
                // Finds the online term whose TermId equals ConfigurationConstant.CurrentTerm and
                // stores its position, not its id, in CurrentTerm. For example, with TermIds [1,
                // 2, 3] and a constant of 2, CurrentTerm becomes 1.
                Term currentTerm = OnlineTerms.Where(t => t.TermId == ConfigurationConstant.CurrentTerm).FirstOrDefault();
                this.CurrentTerm = OnlineTerms.IndexOf(currentTerm);
            }
        }

        // FETCHIN DATA FROM HERE 
        public async Task GetChildData(int _term)
        {
            // The term is stored before the request, so the popup's retry and a refresh both ask
            // again for this same term even when this load fails.
            term = _term;
            try
            {
                // Requests the profile for this child's id and StudingYear in the given term.
                ChildProfileDTO childProfile = await _parentService.GetChildProfileData(Child.UserId, Child.StudingYear, _term);
                // A null DTO changes no data and shows no popup.
                if (childProfile is not null)
                {
                    if (childProfile.Error.ErrorCode == 0)
                    {
                        FilteredSubjects = new ObservableCollection<Subject>(childProfile.SubjectList);
                        TeacherList = childProfile.TeacherList;
                        ClassList = childProfile.ClassList;
                    }
                    else
                    {
                        if (childProfile.Error.ErrorCode != 0)
                        {
                            // Shows an error popup and hands it RefreshCommand, which calls
                            // GetChildData again with the stored term.
                            var result = new GeneralConfirmationPopup(
                         $"حدث خطأ .. يرجي المحاولة لاحقاً",
                         GeneralTextType.Default,
                         string.Empty,
                         false,
                         "اعادة المحاولة",
                         true,
                         null,
                         RefreshCommand,
                         null,
                         null,
                         "حسناً"
                         );

                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(result, false);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Every exception is only written to debug output, so the returned task always
                // completes normally and the collections keep their previous contents.
                Debug.WriteLine(ex.Message);
            }

        }


    }




}
