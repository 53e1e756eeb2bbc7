/*
 * Base for pages that show a class's activity list. It takes the class from the navigation
 * parameters, then has the subclass load the activities. Initialize stores the "Class" parameter
 * in ClassObject and then awaits GetStudentActivity through RunSafe, so a subclass's fetch can
 * read ClassObject and fill StudentActivities. The teacher service is kept in a protected property
 * for subclasses to call.
 */
using Acr.UserDialogs;
using MonkeyCache.FileStore;
using NLog;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Validator.CustomDataAnnotation;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Evvotix.ViewModels
{
    public abstract class BaseViewClassActivityPageViewModel : ViewModelBase
    {
        #region Properties

        private Models.Class _classObject;
        public Models.Class ClassObject
        {
            get => _classObject;
            set
            {
                if (Equals(_classObject, value))
                    return;
                _classObject = value;
                RaisePropertyChanged();
            }

        }
        private ITeacherServices teacherServices;
        /// <summary>
        /// Protected so subclasses can reach the teacher service; only the constructor sets it.
        /// </summary>
        protected ITeacherServices _teacherServices
        {
            get => teacherServices;
            set
            {
                if (Equals(teacherServices, value))
                    return;
                teacherServices = value;
                OnPropertyChanged(nameof(_teacherServices));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<global::Evvotix.DTO.Listactivity> StudentActivities { get => studentActivities; set {
                if (Equals(StudentActivities, value))
                    return;
               
                this.SetProperty( ref studentActivities, value); } }
        /// <summary>
        /// Starts as an empty collection, so bindings have something to show before the fetch runs
        /// and subclasses can add to it without creating it first.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<global::Evvotix.DTO.Listactivity> studentActivities = new System.Collections.ObjectModel.ObservableCollection<DTO.Listactivity>();

        #endregion

        public BaseViewClassActivityPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService, ITeacherServices teacherServices) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _teacherServices = teacherServices;
        }

        /// <summary>
        /// The override returns void, so whatever calls Initialize does not wait for the activity
        /// fetch to finish.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            // The parameter is optional; without it ClassObject keeps its current value, null on a
            // fresh instance, and GetStudentActivity still runs, so implementations must handle a
            // null class.
            if (parameters.ContainsKey("Class"))
            {
                ClassObject = parameters.GetValue<Class>("Class");
            }
            await RunSafe(GetStudentActivity());
        }
        /// <summary>
        /// Fetch the student from the server .. and fill the collection
        /// </summary>
        protected abstract Task GetStudentActivity();
    }
}
