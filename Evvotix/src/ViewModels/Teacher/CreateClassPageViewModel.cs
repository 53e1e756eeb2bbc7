/*
 * Backs the teacher's create-class page. When the page is navigated to, it loads the subject list
 * into Subjects. The page binds a name, a description and a chosen subject. CreateNewClassCommand
 * checks those three, inserts the class for the logged-in teacher, records a tracking event and
 * navigates back, and it observes CanNavigate from the base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Mapster;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.StudyClasses;
using Evvotix.Services.Interfaces.Teacher;

namespace Evvotix.ViewModels.Teacher
{
    public class CreateClassPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Injected tracking service, used only after a class has been created successfully.
        /// </summary>
        private readonly ITrackEventsServices _trackEventsServices;
        IStudyClass studyclass;
        ITeacherServices teacherServices;
        DelegateCommand createnewclass;
        string _className;
        string _classdescription;
        Subject _SelectedSubject;

        private IStudyClass _studyclass
        {
            get => studyclass;
            set
            {
                if (Equals(studyclass, value)) return;
                studyclass = value;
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


        public DelegateCommand CreateNewClassCommand
        {
            get => createnewclass;
            set
            {
                if (Equals(createnewclass, value)) return;
                createnewclass = value;
                OnPropertyChanged();
            }
        }
        public string ClassName
        {
            get => _className;
            set
            {
                if (string.Equals(_className, value, StringComparison.Ordinal)) return;
                SetProperty(ref _className, value);
            }
        }
        public string ClassDescription
        {
            get => _classdescription;
            set
            {
                if (string.Equals(_classdescription, value, StringComparison.Ordinal)) return;
                SetProperty(ref _classdescription, value);
            }
        }
        /// <summary>
        /// Null until the user picks a subject; CreateNewClass will not insert while it is null.
        /// </summary>
        public Subject SelectedSubject
        {
            get => _SelectedSubject;
            set
            {
                if (Equals(_SelectedSubject, value)) return;
                SetProperty(ref _SelectedSubject, value);
            }
        }
        /// <summary>
        /// Starts as an empty collection and is replaced only when the service returns at least one
        /// subject.
        /// </summary>
        public ObservableCollection<Subject> Subjects {
            get => _subjects;
            set
            {
                if (Equals(Subjects, value)) return;
                SetProperty(ref _subjects, value);
            }
        }
        ObservableCollection<Subject> _subjects = new ObservableCollection<Subject>();
        public CreateClassPageViewModel(INavigationService navigationService,
         IPageDialogService pageDialogService,
         IUserDialogs userDialogs,
         ISettingsService settingsService,
         IStudyClass studyclass,
         ITeacherServices teacherServices,
         IDialogService dialogService,
         ILoadingPageService lodingPageService,
         ITrackEventsServices trackEventsServices)
          : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _trackEventsServices = trackEventsServices;
            _studyclass = studyclass;
            _teacherServices = teacherServices;
            CreateNewClassCommand = new DelegateCommand(async () => await CreateNewClass()).ObservesCanExecute(() => CanNavigate);
        }

        /// <summary>
        /// Requires a name, a description and a subject. On ErrorCode 0 it shows the success alert,
        /// tracks the event and goes back. A non-zero code shows no message, and exceptions are
        /// swallowed, so the user stays on the page either way.
        /// </summary>
        async Task CreateNewClass()
        {
            try
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                if (string.IsNullOrEmpty(ClassName) || string.IsNullOrEmpty(ClassDescription) || SelectedSubject == null)
                    await DialogService.DisplayAlertAsync("", "من فضلك قم بمليء البيانات الخاصه بالفصل", "حسناً");
                else
                {
                    var Result = await _teacherServices.TeacherInsertClass(SettingsService.UserIdSetting, ClassName, SelectedSubject.SubjectId, ClassDescription, cts.Token);
                    if (Result.Error.ErrorCode == 0)
                    {
                        await DialogService.DisplayAlertAsync("", "تم انشاء الفصل", "حسناً");
                        TrackTeacherCreatClass();
                        await NavigationService.GoBackAsync();
                    }
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Reads ClassName and SelectedSubject when called; SelectedSubject is non-null here
        /// because CreateNewClass has already checked it.
        /// </summary>
        private void TrackTeacherCreatClass()
        {
            _trackEventsServices.TrackTeacherCreatClass(ClassName, SelectedSubject.SubjectId, SettingsService.UserIdSetting);
        }

        async Task GetSubjectList()
        {
            try
            {
                // CancellationToken.None means this request cannot be cancelled from here.
                var response = await _teacherServices.GetSubjectsList(System.Threading.CancellationToken.None);
                // A null or empty response shows an alert asking the teacher to add a subject
                // first, and Subjects keeps its previous contents.
                if (response != null && response.Count > 0)
                {
                    // Mapster's Adapt maps each response item to a Subject by matching member
                    // names.
                    Subjects = new ObservableCollection<Subject>(response.Adapt<IEnumerable<Subject>>());
                }
                else
                    await DialogService.DisplayAlertAsync("", "من فضلك قم بإضافة مادة علي الأقل لتسطيع انشاء الفصل", "حسناً");

            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Prism calls Initialize when the page is navigated to, which starts the subject load;
        /// being async void, it is not awaited by its caller.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            await RunSafe(GetSubjectList());
        }
    }
}
