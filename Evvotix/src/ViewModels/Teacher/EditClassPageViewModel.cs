/*
 * Edits one existing class. Initialize takes the class object from the navigation parameters, then
 * loads the subject list and preselects the subject the class already has. The edit command checks
 * the edited name, description and picked subject, then sends them to the teacher service together
 * with the class id. On success it shows a message and goes back. A non-zero error code or any
 * exception leaves the page open and shows nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
using Xamarin.Essentials;

namespace Evvotix.ViewModels.Teacher
{
    /// <summary>
    /// View model for editing an existing class. The class is passed in as the "ClassItem"
    /// navigation parameter, and the fields are edited directly on that object.
    /// </summary>
    public class EditClassPageViewModel : ViewModelBase
    {
        /// <summary>
        /// One service instance serves both the subject lookup and the edit call. It is set once in
        /// the constructor through the private property below.
        /// </summary>
        ITeacherServices teacherServices;
        DelegateCommand editclass;
        Subject _SelectedSubject;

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
        /// Built in the constructor with ObservesCanExecute, so the bound button is disabled
        /// whenever CanNavigate is false.
        /// </summary>
        public DelegateCommand EditClassCommand
        {
            get => editclass;
            set
            {
                if (Equals(editclass, value)) return;
                editclass = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Initialize replaces this whole object. The empty instance created at field setup is only
        /// visible before navigation finishes. Equals skips the notification when the same instance
        /// is assigned again.
        /// </summary>
        public Evvotix.DTO.Teacher.Listteacherclass ClassItem
        {
            get => _ClassItem;
            set
            {
                if (Equals(_ClassItem, value)) return;
                SetProperty(ref _ClassItem, value);
            }
        }
        /// <summary>
        /// The picker value decides the subject id that gets saved. ClassItem.SubjectId is only
        /// read to preselect it, so changing the picker does not write back to ClassItem.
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

        public ObservableCollection<Subject> Subjects
        {
            get => _subjects;
            set
            {
                if (Equals(Subjects, value)) return;
                SetProperty(ref _subjects, value);
            }
        }
        Evvotix.DTO.Teacher.Listteacherclass _ClassItem = new Evvotix.DTO.Teacher.Listteacherclass();
        ObservableCollection<Subject> _subjects = new ObservableCollection<Subject>();


        public EditClassPageViewModel(INavigationService navigationService,
         IPageDialogService pageDialogService,
         IUserDialogs userDialogs,
         ISettingsService settingsService,
         IStudyClass studyclass,
         IDialogService dialogService,
         ILoadingPageService lodingPageService,
         ITeacherServices teacherServices)
          : base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
        {
            _teacherServices = teacherServices;
            EditClassCommand = new DelegateCommand(async () => await EditClassDetails()).ObservesCanExecute(() => CanNavigate);
        }

        /// <summary>
        /// Loads the subjects and preselects the class's current subject. SelectedSubject stays
        /// null if no subject matches ClassItem.SubjectId.
        /// </summary>
        async Task GetSubjectList()
        {
            try
            {
                // CancellationToken.None means this load cannot be cancelled from here.
                var response = await _teacherServices.GetSubjectsList(System.Threading.CancellationToken.None);
                if (response != null && response.Count > 0)
                {
                    // Mapster's Adapt maps each response item onto a Subject. The collection is
                    // replaced rather than filled in place, so the picker gets one change
                    // notification.
                    Subjects = new ObservableCollection<Subject>(response.Adapt<IEnumerable<Subject>>());
                    if (Subjects.Count > 0)
                    {
                        // This depends on ClassItem having been set first. Initialize assigns it
                        // before calling this method.
                        SelectedSubject = Subjects.Where(s => s.SubjectId == ClassItem.SubjectId).FirstOrDefault();
                    }
                }
                else
                    await DialogService.DisplayAlertAsync("", "من فضلك قم بإضافة مادة علي الأقل لتسطيع انشاء الفصل", "حسناً");

            }
            catch (Exception e)
            {

            }

        }
        async Task EditClassDetails()
        {
            try
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                // The name, description and selected subject are checked here before saving.
                if (string.IsNullOrEmpty(ClassItem.ClassName) || string.IsNullOrEmpty(ClassItem.Description) || SelectedSubject == null)
                    await DialogService.DisplayAlertAsync("", "من فضلك قم بمليء البيانات الخاصه بالفصل", "حسناً");
                else
                {
                    // ClassId selects the record to update. Name and description come from the
                    // bound ClassItem, and the subject id comes from SelectedSubject, which the
                    // check above has already made non-null.
                    var result = await _teacherServices.TeacherEditClass(ClassItem.ClassId, ClassItem.ClassName, SelectedSubject.SubjectId,  ClassItem.Description, cts.Token);
                    // This service returns the error object directly, unlike the Result.Error
                    // shape used by insert.
                    if (result.ErrorCode == 0)
                    {
                        await DialogService.DisplayAlertAsync("", "تم تحديث بيانات الفصل", "حسناً");
                        // Navigation back happens only after the success alert has been closed,
                        // because that alert is awaited first.
                        await NavigationService.GoBackAsync();
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
        public async override void Initialize(INavigationParameters parameters)
        {
            // If the parameter is missing, GetValue returns null. ClassItem is then null and later
            // reads of it throw.
            ClassItem = parameters.GetValue<Evvotix.DTO.Teacher.Listteacherclass>("ClassItem");
            // Initialize is async void, so navigation does not wait for the subjects. The picker
            // may show an empty list until this load finishes.
            await RunSafe(GetSubjectList());
        }


    }
}
