/*
 * Shows one student's progress in one subject of a class. Initialize takes the class and the
 * student from the navigation parameters, stores them in bindable properties, and then runs
 * FetchStudentSibjectReport through RunSafe. That method asks the teacher service for a progress
 * report using the student's id and the class's subject id. It then publishes the first entry as
 * SubjectIndex for the view to bind. Both properties must be set before the fetch runs, because
 * the fetch reads them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Prism.Navigation;
using Prism.Services;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;

namespace Evvotix.ViewModels.Teacher
{
    public class ViewStudentStatisticsInsideClassPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts as an empty object rather than null, so bindings have a value before Initialize
        /// assigns the real student.
        /// </summary>
        DTO.Student student = new DTO.Student();
        ITeacherServices _teacherServicesValue;
        Listteacherclass classObject;
        SubjectIndex subjectIndex;
        /// <summary>
        /// Private property over the injected service; its setter raises a change notification only
        /// when a different instance is assigned.
        /// </summary>
        ITeacherServices _teacherServices
        {
            get
            {
                return _teacherServicesValue;
            }
            set
            {
                if (object.Equals(_teacherServicesValue, value))
                    return;
                _teacherServicesValue = value;
                OnPropertyChanged(nameof(_teacherServices));
            }
        }
        public Evvotix.DTO.Teacher.Listteacherclass ClassObject
        {
            get
            {
                return classObject;
            }
            set
            {
                if (object.Equals(classObject, value))
                    return;
                classObject = value;
                RaisePropertyChanged("ClassObject");
            }
        }

        public Evvotix.DTO.Student Student
        {
            get
            {
                return student;
            }
            set
            {
                if (object.Equals(student, value))
                    return;
                SetProperty(ref student, value, "Student");
            }
        }

        public Evvotix.Models.SubjectIndex SubjectIndex
        {
            get
            {
                return subjectIndex;
            }
            set
            {
                if (object.Equals(subjectIndex, value))
                    return;
                SetProperty(ref subjectIndex, value, "SubjectIndex");
            }
        }
        /// <summary>
        /// Only stores the teacher service; no data is loaded until Initialize runs.
        /// </summary>
        public ViewStudentStatisticsInsideClassPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService, Prism.Services.Dialogs.IDialogService dialogService, ILoadingPageService lodingPageService, ITeacherServices teacherServices) : base(navigationService, pageDialogService, pageDialog, settingsService,dialogService,lodingPageService)
        {
            _teacherServices = teacherServices;
        }

        async Task FetchStudentSibjectReport()
        {
            try
            {
                // A fresh token source that nothing cancels, so the request runs until the service
                // returns or throws.
                CancellationTokenSource tokenSource = new CancellationTokenSource();
                var result = await _teacherServices.GetStudentSubjectProgressReport(Student.StudentId, ClassObject.SubjectId, tokenSource.Token);
                // An ErrorCode of 0 marks success; any other code leaves SubjectIndex as it was. A
                // null Error throws here, and the empty catch below absorbs it.
                if (result.Error.ErrorCode == 0)
                {
                    // Only the first report entry is shown; an empty list throws, and the catch
                    // leaves SubjectIndex unchanged.
                    SubjectIndex = result.SubjectIndex[0];
                }

            }
            catch (Exception)
            {

            }
        }
        public async override void Initialize(INavigationParameters parameters)
        {
            // Both keys must be present; if either is missing, nothing is assigned and no report
            // is fetched.
            if (parameters.ContainsKey("ClassObjectFromviewStudentsPage")&& parameters.ContainsKey("StudentObjectFromviewStudentsPage"))
            {
                ClassObject = parameters.GetValue<Evvotix.DTO.Teacher.Listteacherclass>("ClassObjectFromviewStudentsPage");
                Student = parameters.GetValue<Evvotix.DTO.Student>("StudentObjectFromviewStudentsPage");
                // Must come after both assignments, because the fetch reads Student.StudentId and
                // ClassObject.SubjectId.
                await RunSafe(FetchStudentSibjectReport());
            }
        }
    }
}
