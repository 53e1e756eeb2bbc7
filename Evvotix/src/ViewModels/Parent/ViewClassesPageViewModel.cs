/*
 * Shows a child's activities in one class. Initialize takes the class from the "Class" navigation
 * parameter. GetStudentActivity then asks the teacher service for CurrentChildUser's activities in
 * that class and replaces StudentActivities when the error code is zero.
 */
using System;
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.DTO;
using System.Collections.ObjectModel;

namespace Evvotix.ViewModels.Parent
{
    public class ViewClassesPageViewModel : ViewModelBase
    {
        private Models.Class _class;
        private ITeacherServices _iTeacherServices;
        public Models.Class Class
        {
            get { return _class; }
            set
            {
                if (Equals(_class, value)) return;
                _class = value;
                RaisePropertyChanged(nameof(Class));
            }
        }


        private ObservableCollection<Listactivity> _studentActivities = new ObservableCollection<Listactivity>();

        /// <summary>
        /// Private property holding the teacher service passed to the constructor;
        /// GetStudentActivity calls it.
        /// </summary>
        private ITeacherServices _teacherServices
        {
            get { return _iTeacherServices; }
            set
            {
                if (Equals(_iTeacherServices, value)) return;
                _iTeacherServices = value;
                OnPropertyChanged(nameof(_teacherServices));
            }
        }
        public ObservableCollection<Listactivity> StudentActivities
        {
            get { return _studentActivities; }
            set
            {
                if (Equals(StudentActivities, value)) return;
                // Replaces the collection and raises a change notification, so the bound list
                // shows the new one.
                SetProperty(ref _studentActivities, value);
            }
        }

        public ViewClassesPageViewModel(INavigationService navigationService,
                                        IPageDialogService pageDialogService,
                                        IUserDialogs pageDialog,
                                        ISettingsService settingsService,
                                        IDialogService dialogService,
                                        ILoadingPageService lodingPageService,
                                        IParentStudentService parentService,
                                        ITeacherServices teacherServices)
                                      : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _teacherServices = teacherServices;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            // Without the "Class" key, Class stays null and the fetch below fails inside
            // GetStudentActivity, leaving the list empty.
            if (parameters.ContainsKey("Class"))
            {
                Class = parameters.GetValue<Models.Class>("Class");

            }

            // Runs even when no class was passed.
            await RunSafe(GetStudentActivity());
        }

        private async Task GetStudentActivity()
        {
            try
            {
                CancellationTokenSource cts = new CancellationTokenSource();
                // Uses CurrentChildUser's id and the class id; any exception here, such as from a
                // missing Class or a null response, is discarded by the catch below and
                // StudentActivities stays unchanged.
                ClassStudentActivityDTO response = await _teacherServices.GetStudentClassActivity(CurrentChildUser.UserId, Class.ClassId, cts.Token);

                // A non-zero error code keeps the current activities and shows no message.
                if (response.Error.ErrorCode == 0)
                {
                    StudentActivities = new ObservableCollection<Listactivity>(response.ListActivity);

                }

            }
            catch (Exception)
            {

            }
        }

    }

}
