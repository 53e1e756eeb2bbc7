/*
 * Backs the list of students enrolled in a class. Initialize takes the class sent under
 * ClassObjectFromClassDetailsPage by the class details page and loads its students through
 * IStudyClass. A failed load shows a popup whose retry button is bound to RefreshCommand, which
 * reruns the same load, so the user can retry in place. Tapping a student passes that student and
 * the class to the student details page under the keys its Initialize expects.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.DTO;
using Evvotix.Models.Enums;
using Evvotix.Constant;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.StudyClasses;
using Evvotix.Views.PopUps;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Evvotix.DTO.Teacher;

namespace Evvotix.ViewModels.Teacher
{
    using Student = Evvotix.DTO.Student;
    public class ViewStudentsInsideClassPageViewModel : ViewModelBase
    {
        #region Fields

        private IStudyClass _studyclassValue;
        private Listteacherclass classObject;
        private ObservableCollection<Student> _StudentsList = new ObservableCollection<Student>();

        private DelegateCommand<Student> _StudentDetailsCommand;

        #endregion
        #region Constructor
        public ViewStudentsInsideClassPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService,

            IStudyClass studyclass
            )
           : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _studyclass = studyclass;
            // Built here so the error popup in GetStudentInsideClass can offer it as its retry
            // action.
            RefreshCommand = new DelegateCommand(async () => { await RefereshHandler(); }).ObservesCanExecute(() => CanNavigate);
            // Generic command: the tapped Student arrives as its parameter and is forwarded to the
            // details page.
            StudentDetailsCommand = new DelegateCommand<Student>(async (obj) =>
            {
                await StudentDetailsHandler(obj);
            }).ObservesCanExecute(() => CanNavigate);
        }

        #endregion
        #region Properties

        private IStudyClass _studyclass
        {
            get => _studyclassValue;
            set
            {
                if (Equals(_studyclassValue, value))
                {
                    return;
                }
                _studyclassValue = value;
                OnPropertyChanged();
            }
        }
        public Listteacherclass ClassObject
        {
            get => classObject;
            set
            {
                if (Equals(classObject, value))
                    return;

                SetProperty(ref classObject, value);
            }
        }

        public ObservableCollection<Student> StudentsList
        {
            get => _StudentsList;
            set
            {
                if (Equals(StudentsList, value))
                    return;

                SetProperty(ref _StudentsList, value);
            }
        }
        public DelegateCommand<Student> StudentDetailsCommand
        {
            get => _StudentDetailsCommand;
            set
            {
                if (Equals(StudentDetailsCommand, value))
                {
                    return;
                }
                _StudentDetailsCommand = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Both keys must be present in ViewStudentDetailsInsideClassPageViewModel.Initialize, or
        /// that page loads nothing.
        /// </summary>
        private async Task StudentDetailsHandler(Student student)
        {
            CanNavigate = false;
            var navParams = new NavigationParameters();
            navParams.Add("ClassObjectFromviewStudentsPage", ClassObject);
            navParams.Add("StudentObjectFromviewStudentsPage", student);

            await NavigationService.NavigateAsync("ViewStudentDetailsInsideClassPage", navParams);
            CanNavigate = true;
        }

        private async Task RefereshHandler()
        {
            await RunSafe( GetStudentInsideClass());
        }
        /// <summary>
        /// Reads the backing field classObject directly, so ClassObject must already be set, as
        /// Initialize does before calling this.
        /// </summary>
        private async Task GetStudentInsideClass()
        {
            ClassStudentDTO result = await _studyclass.GetClassStudentsList(classObject.ClassId);
            // A null result, a null Error or a nonzero ErrorCode all count as failure. When a
            // result with an Error exists, the message is the ErrorEnum description of its code;
            // otherwise a fixed fallback text is shown, since there is no code to describe.
            if (result == null || result.Error == null ||result.Error.ErrorCode != 0)
            {
                GeneralConfirmationPopup errorBoxMessage = new GeneralConfirmationPopup(result != null && result.Error != null ? ((ErrorEnum)result.Error.ErrorCode).GetEnumDescription() : "حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Error, string.Empty, false, "اعادة المحاولة", true, null, RefreshCommand, null, null, "حسناً");
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(errorBoxMessage, false);
            }
            else if (result.Error.ErrorCode == 0)
            {
                // Replaces the whole collection, raising a single change for StudentsList instead
                // of one per added student.
                StudentsList = new ObservableCollection<Student>(result.Student);
            }
        }
        /// <summary>
        /// Declared async void, so the caller does not wait for the load. The students are loaded
        /// only when the class key is present; otherwise StudentsList stays empty.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("ClassObjectFromClassDetailsPage"))
            {
                ClassObject = parameters.GetValue<Listteacherclass>("ClassObjectFromClassDetailsPage");
                await RunSafe( GetStudentInsideClass());
            }
        }

        #endregion
    }
}
