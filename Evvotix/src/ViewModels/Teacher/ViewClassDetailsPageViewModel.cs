/*
 * Backs the teacher's class details page. Initialize stores the class passed under the "Class" key
 * in ClassObj, and every command then acts on that object. The edit, view-students and activity
 * commands forward ClassObj to other pages under the "ClassObjectFromClassDetailsPage" key.
 * RemoveCommand deactivates the class through the teacher service and reports the outcome in a
 * popup. CanNavigate gates every command except the copy one, and it is cleared while a navigation
 * is awaited. Initialize has to run before the commands are used, since they read fields of
 * ClassObj.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Constant;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;
using System;
using System.Reactive.Concurrency;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
    public class ViewClassDetailsPageViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing store for the private _teacherServices property, which the constructor assigns
        /// once and RemoveClass reads.
        /// </summary>
        private ITeacherServices _teacherServicesValue;


        private DelegateCommand _EditClassCommand;
        private DelegateCommand _ViewSubscribedStudentsCommand;
        private DelegateCommand _QuizesExamsDetailsCommand;
        private DelegateCommand _CloseMenuAndBackCommand;
        private DelegateCommand _CopyClipboardCommand;
        private DelegateCommand _RemoveCommand;

        /// <summary>
        /// Starts as an empty DTO so bindings have an object to read before Initialize replaces it.
        /// </summary>
        private DTO.Teacher.Listteacherclass _ClassObj = new DTO.Teacher.Listteacherclass();

        #endregion

        #region Constructor
        public ViewClassDetailsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService,

            ITeacherServices teacherServices) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            #region DelegateCommand


            _teacherServices = teacherServices;

            EditClassCommand = new DelegateCommand(async () =>
            {
                await EditClassNavigation();
            }).ObservesCanExecute(() => CanNavigate);


            ViewSubscribedStudentsCommand = new DelegateCommand(async () =>
            {
                await ViewSubscribedStudentsNavigation();
            }).ObservesCanExecute(() => CanNavigate);


            QuizesExamsDetailsCommand = new DelegateCommand(async () =>
            {
                await QuizesExamsDetailsNavigation();
            }).ObservesCanExecute(() => CanNavigate);

            // Removal goes through the base RunSafe wrapper, while the navigation commands await
            // their handlers directly.
            RemoveCommand = new DelegateCommand(async () =>
            {
                await RunSafe(RemoveClass());
            }).ObservesCanExecute(() => CanNavigate);




            CloseMenuAndBackCommand = new DelegateCommand(async () =>
            {
                await CloseMenuAndBack();
            }).ObservesCanExecute(() => CanNavigate);

            // This is the only command not tied to CanNavigate, so copying the code stays
            // available while a navigation is pending.
            CopyClipboardCommand = new DelegateCommand(async () => {
                await CopyClassCode();
            });

            #endregion
        }


        #endregion

        #region Properties

        public DTO.Teacher.Listteacherclass ClassObj
        {
            get => _ClassObj;
            set
            {
                // Returns early when Equals on the DTO reports the same value, so no change
                // notification is raised for it.
                if (Equals(_ClassObj, value))
                    return;

                SetProperty(ref _ClassObj, value);
            }
        }

        private ITeacherServices _teacherServices
        {
            get => _teacherServicesValue;
            set
            {
                if (Equals(_teacherServicesValue, value))
                {
                    return;
                }
                _teacherServicesValue = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand EditClassCommand
        {
            get => _EditClassCommand;
            set
            {
                if (Equals(_EditClassCommand, value))
                {
                    return;
                }
                _EditClassCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand ViewSubscribedStudentsCommand
        {
            get => _ViewSubscribedStudentsCommand;
            set
            {
                if (Equals(_ViewSubscribedStudentsCommand, value))
                {
                    return;
                }
                _ViewSubscribedStudentsCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand QuizesExamsDetailsCommand
        {
            get => _QuizesExamsDetailsCommand;
            set
            {
                if (Equals(_QuizesExamsDetailsCommand, value))
                {
                    return;
                }
                _QuizesExamsDetailsCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand CloseMenuAndBackCommand
        {
            get => _CloseMenuAndBackCommand;
            set
            {
                if (Equals(_CloseMenuAndBackCommand, value))
                {
                    return;
                }
                _CloseMenuAndBackCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand CopyClipboardCommand
        {
            get => _CopyClipboardCommand;
            set
            {
                if (Equals(_CopyClipboardCommand, value))
                {
                    return;
                }
                _CopyClipboardCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand RemoveCommand
        {
            get => _RemoveCommand;
            set
            {
                if (Equals(_RemoveCommand, value))
                {
                    return;
                }
                _RemoveCommand = value;
                OnPropertyChanged();
            }
        }




        #endregion

        #region Methods



        /// <summary>
        /// Clears CanNavigate for the length of the await, which disables every command observing
        /// it, then restores it once NavigateAsync completes.
        /// </summary>
        private async Task EditClassNavigation()
        {
            CanNavigate = false;
            var navParams = new NavigationParameters();
            // Each target page reads the class back from this key.
            navParams.Add("ClassObjectFromClassDetailsPage", ClassObj);

            await NavigationService.NavigateAsync("TeacherEditClassesFormPage", navParams);
            CanNavigate = true;
        }
        private async Task ViewSubscribedStudentsNavigation()
        {
            CanNavigate = false;
            var navParams = new NavigationParameters();
            // ViewStudentsInsideClassPageViewModel.Initialize checks for exactly this key before
            // loading the class's students.
            navParams.Add("ClassObjectFromClassDetailsPage", ClassObj);

            await NavigationService.NavigateAsync("ViewStudentsInsideClassPage", navParams);
            CanNavigate = true;

        }
        private async Task QuizesExamsDetailsNavigation()
        {
            CanNavigate = false;
            var navParams = new NavigationParameters();
            navParams.Add("ClassObjectFromClassDetailsPage", ClassObj);

            await NavigationService.NavigateAsync("ViewClassActivityPage", navParams);
            CanNavigate = true;
        }
        /// <summary>
        /// Writes ClassId as text to the system clipboard through Xamarin.Essentials, then shows a
        /// short toast. It leaves CanNavigate untouched.
        /// </summary>
        private async Task CopyClassCode()
        {
            await Clipboard.SetTextAsync(ClassObj.ClassId.ToString());
            PageDialog.Toast("تم نسخ كود الفصل");
        }


        /// <summary>
        /// Public so that RemoveClass can hand this method's command to the success popup. It pops
        /// the current page off the navigation stack.
        /// </summary>
        public async Task CloseMenuAndBack()
        {
            CanNavigate = false;
            await NavigationService.GoBackAsync();
            CanNavigate = true;

        }

        /// <summary>
        /// Deactivates ClassObj on the server, passing the class id and name together with the
        /// current user's id and full name. An ErrorCode of 0 counts as success and opens a popup
        /// whose confirm action is CloseMenuAndBackCommand, so acknowledging it leaves the page.
        /// Any other code opens an error popup with no command attached, so the page stays open.
        /// Exceptions propagate to the RunSafe call in RemoveCommand.
        /// </summary>
        private async Task RemoveClass()
        {

            try
            {
                // The token source is local and nothing cancels it, so the service call runs to
                // completion.
                var token = new System.Threading.CancellationTokenSource();
                var result = await _teacherServices.TeacherDeactivateClass(ClassObj.ClassId, CurrentUser.UserId, CurrentUser.FullName, ClassObj.ClassName, token.Token);
                if (result.ErrorCode == 0)
                {
                    string Message = "تم حذف الفصل";
                    // Passing CloseMenuAndBackCommand here ties the popup's button to navigating
                    // back once the user confirms the deletion.
                    GeneralConfirmationPopup errorBoxMessage = new GeneralConfirmationPopup(Message, Models.Enums.GeneralTextType.Default, "حسناً", true, string.Empty, false, CloseMenuAndBackCommand, null, null, null, "حسناً");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(errorBoxMessage, false);
                }
                else
                {
                    // The code is cast to ErrorEnum for its description. For example, an ErrorCode
                    // of 3 becomes (ErrorEnum)3, and the popup shows that member's description
                    // text.
                    GeneralConfirmationPopup serviceFailErrorBoxMessage = new GeneralConfirmationPopup(((ErrorEnum)result.ErrorCode).GetEnumDescription(), Models.Enums.GeneralTextType.Error, string.Empty, false, string.Empty, false, null, null, null, null, "حسناً");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(serviceFailErrorBoxMessage, false);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Reads the class from the "Class" key supplied by the page that navigated here. ClassObj
        /// then feeds every command on this page.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            var Class = parameters.GetValue<DTO.Teacher.Listteacherclass>("Class");
            ClassObj = Class;
        }

        #endregion
    }
}
