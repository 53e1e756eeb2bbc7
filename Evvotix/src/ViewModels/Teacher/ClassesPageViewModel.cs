/*
 * Shows the teacher's class list and routes to the pages that act on one class. OnAppearing
 * fetches the list from ITeacherServices and replaces ClassesList when the reply carries error
 * code 0. The item commands take the tapped Listteacherclass. One passes it to the class students
 * page under ClassObjectFromSelectedClass, the key ClassStudentsPageViewModel reads, one passes it
 * to the edit page under Class, and one copies its class id to the clipboard. The create and
 * navigation commands follow CanNavigate, which each navigation clears while it is awaited.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Evvotix.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
    public class ClassesPageViewModel : ViewModelBase
    {

        #region ---- Private fields --

        private ITeacherServices _teacherService;
        private DelegateCommand _createClassCommand;
        private DelegateCommand<Listteacherclass> _editClassCommand;
        private DelegateCommand<Listteacherclass> _CopyClipboardCommand;
        private ICommand _showUserClassesCommand;
        private ICommand _EditClassDetailsCommand;
        /// <summary>
        /// Starts empty, so the bound list has a collection before the first load returns.
        /// </summary>
        private ObservableCollection<Listteacherclass> _ClassesList = new ObservableCollection<Listteacherclass>();
        #endregion


        #region ---- Public properties ----

        private ITeacherServices _teacherServices
        {
            get => _teacherService;
            set
            {
                if (object.Equals(_teacherService, value))
                    return;
                _teacherService = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand CreateClassCommand
        {
            get => _createClassCommand;
            set
            {
                if (object.Equals(_createClassCommand, value))
                    return;
                _createClassCommand = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand<Listteacherclass> EditClassCommand
        {
            get => _editClassCommand;
            set
            {
                if (object.Equals(EditClassCommand, value))
                    return;
                _editClassCommand = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand<Listteacherclass> CopyClipboardCommand
        {
            get => _CopyClipboardCommand;
            set
            {
                if (object.Equals(CopyClipboardCommand, value))
                    return;
                _CopyClipboardCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Typed as ICommand, but the constructor stores a DelegateCommand&lt;Listteacherclass&gt;,
        /// so the view must pass the tapped class as the command parameter.
        /// </summary>
        public ICommand ViewClassDetailsCommand
        {
            get => _showUserClassesCommand;
            set
            {
                if (object.Equals(_showUserClassesCommand, value))
                    return;
                _showUserClassesCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand EditClassDetailsCommand
        {
            get => _EditClassDetailsCommand;
            set
            {
                if (object.Equals(_EditClassDetailsCommand, value))
                    return;
                _EditClassDetailsCommand = value;
                RaisePropertyChanged();
            }
        }
             
        public ObservableCollection<Listteacherclass> ClassesList
        {
            get => _ClassesList;
            set
            {
                if (object.Equals(ClassesList, value))
                    return;
                SetProperty(ref _ClassesList, value);
            }
        }

        #endregion

        #region Constructor

        public ClassesPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs, 
            ISettingsService settingsService,
            ITeacherServices teacherServices,
            IDialogService dialogService,
            ILoadingPageService lodingPageService) 
            : base(navigationService, pageDialogService, userDialogs,  settingsService, dialogService, lodingPageService)
        {
            _teacherServices = teacherServices;

            // Navigates with no parameters. CanNavigate is false while the navigation is awaited,
            // which disables every command here that observes it.
            CreateClassCommand = new DelegateCommand(async () =>
            {
                CanNavigate = false;
                await NavigationService.NavigateAsync("TeacherCreateClassesFormPage");
                CanNavigate =true;
            }).ObservesCanExecute(()=> CanNavigate);

            EditClassDetailsCommand = new DelegateCommand<Listteacherclass>(async (selected) =>
            {

                await EditClassDetails(selected);
            }).ObservesCanExecute(()=> CanNavigate);


            // Does not observe CanNavigate, so copying stays available while a navigation is in
            // progress.
            CopyClipboardCommand = new DelegateCommand<Listteacherclass>(async (item) =>
            {
                await CopyClassCode(item);
            });

            ViewClassDetailsCommand = new DelegateCommand<Listteacherclass>(async (selected) =>
            {

                await ViewClassDetails(selected);
            }).ObservesCanExecute(() => CanNavigate);


        }

        #endregion

        #region Public methods

        private async Task CopyClassCode(Listteacherclass classitem)
        {
            // Copies the numeric ClassId as text, for example id 42 becomes "42".
            await Clipboard.SetTextAsync(classitem.ClassId.ToString());
            // The toast comes after the clipboard write completes, so it is shown only when
            // SetTextAsync does not throw.
            PageDialog.Toast("تم نسخ كود الفصل");
        }

        /// <summary>
        /// Clears CanNavigate before the await and restores it after, so a double tap cannot push
        /// the students page twice.
        /// </summary>
        private async Task ViewClassDetails(Listteacherclass classitem)
        {
            CanNavigate = false;

            NavigationParameters Params = new NavigationParameters();
            Params.Add("ClassObjectFromSelectedClass", classitem);

            await NavigationService.NavigateAsync("ClassStudentsPage", Params);

            CanNavigate = true;

        }

        /// <summary>
        /// Uses the same guard as ViewClassDetails. The class goes to ViewClassDetailsPage under
        /// the key Class.
        /// </summary>
        private async Task EditClassDetails(Listteacherclass classitem)
        {
            CanNavigate = false;

            NavigationParameters Params = new NavigationParameters();
            Params.Add("Class", classitem);

            await NavigationService.NavigateAsync("ViewClassDetailsPage", Params);
            CanNavigate = true;

        }

        /// <summary>
        /// A nonzero error code or any exception keeps the current ClassesList, so a failed refresh
        /// still shows the last loaded classes.
        /// </summary>
        private async Task GetTeacherClasses()
        {
            try
            {
                CancellationTokenSource timeoutToken = new CancellationTokenSource();
                var result = await _teacherServices.GetTeacherClassesList(timeoutToken.Token);
                if (result.Error.ErrorCode == 0)
                {
                    // A new collection is assigned rather than the old one being filled, so the
                    // binding sees one property change per load.
                    ClassesList = new ObservableCollection<Listteacherclass>(result.ListTeacherClass);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the load on every appearance, so coming back from the create or edit pages
        /// refetches the list.
        /// </summary>
        public override async void OnAppearing()
        {

            await RunSafe(GetTeacherClasses());

        }

        #endregion

    }
}
