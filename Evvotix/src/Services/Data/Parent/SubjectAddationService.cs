/*
 * Handles subject selection for students and teachers against IParentMainApi: reading the subjects
 * available for a grade, adding subjects to a student, editing a student's subjects through added
 * and deleted lists, and adding subjects to a teacher. It follows the same two-layer path as the
 * parent service. A public method calls a private helper, which sends a UserInitiated request
 * through RemoteRequestAsync and registers a CancellationTokenSource in runningTasks by task Id.
 * The public method then deserializes the response only on a success status, and on any other
 * status returns the empty DTO it created at its start. Subject lists travel as single strings
 * whose format is set outside this class.
 */
#region Usings
using Fusillade;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MonkeyCache.FileStore;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.RefitAPI;
using Evvotix.ViewModels;
using Xamarin.Essentials.Interfaces;
#endregion
namespace Evvotix.Services.Data.Parent
{
    public class SubjectAddationService : BaseService, ISubjectAddationService
    {
        #region Properities
        /// <summary>
        /// A separate instance of the same IParentMainApi client type that ParentMainService uses,
        /// pointed at ApiConstants.BaseLMS.
        /// </summary>
        IApiService<IParentMainApi> authApi = new ApiService<IParentMainApi>(ApiConstants.BaseLMS);

        #endregion
        #region Constructors
        public SubjectAddationService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {
        
        }


        #endregion

        #region Methods
        public async Task<AvailableSubjectDTO> GETAVAILABLESUBJECTS(string gradeId, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();

            // Default result when the status is not a success; for example, a 404 leaves the
            // caller with an empty AvailableSubjectDTO.
            var ModelReturn = new AvailableSubjectDTO();
            var res = await GetAvailableSubjects(gradeId, tkn.Token);

                if(res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<AvailableSubjectDTO>(res);
            }

            return ModelReturn;
        }
        public async Task<TermSubjectDTO> GetAvailableTermSubject(string gradeId, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();

            var ModelReturn = new TermSubjectDTO();
            // Sends the same grade request as GETAVAILABLESUBJECTS, and only the target type
            // differs: here the body is read as TermSubjectDTO, there as AvailableSubjectDTO.
            var res = await GetAvailableSubjects(gradeId, tkn.Token);

            if (res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<TermSubjectDTO>(res);
            }

            return ModelReturn;
        }
        public async Task<BaseDTO> ADDSUTDENTSUBJECTS(string studentId, string lstSubject, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();

            var ModelReturn = new BaseDTO();
            // lstSubject is forwarded as one string; this class does not split or check it.
            var res = await AddSutdentSubjects(studentId, lstSubject, tkn.Token);

            if (res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<BaseDTO>(res);
            }

            return ModelReturn;
        }
        public async Task<BaseDTO> EDITSUTDENTSUBJECTS(string studentId, string addedSubjects, string deletedSubjects, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();

            var ModelReturn = new BaseDTO();
            // Additions and removals go in a single request, so one status code decides whether
            // the caller gets a parsed BaseDTO or the empty default for both changes.
            var res = await EditSutdentSubjects(studentId, addedSubjects,deletedSubjects, tkn.Token);

            if (res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<BaseDTO>(res);
            }

            return ModelReturn;
        }
        public async Task<BaseDTO> AddTeacherSubject(string TeacherId, string lstSubject, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();

            var ModelReturn = new BaseDTO();
            // TeacherId is handed to AddTeacherSubjects, whose parameter is named studentId; the
            // value reaches LMS_AddTeacherSubject unchanged.
            var res = await AddTeacherSubjects(TeacherId, lstSubject, tkn.Token);

            if (res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<BaseDTO>(res);
            }

            return ModelReturn;
        }

        #endregion
        #region API
        /// <summary>
        /// Each helper below has the same shape: it builds the Refit call at UserInitiated
        /// priority, wraps it in RemoteRequestAsync with the argument 3, registers a new
        /// CancellationTokenSource under the task Id, then awaits and returns the raw response.
        /// </summary>
        private async Task<HttpResponseMessage> GetAvailableSubjects(string gradeId,CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_GetAvailableSubject(gradeId), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }   
        private async Task<HttpResponseMessage> AddSutdentSubjects(string studentId, string lstSubject, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_AddStudentSubject(studentId, lstSubject), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }
        private async Task<HttpResponseMessage> EditSutdentSubjects(string studentId, string addedSubjects,string deletedSubjects, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            // The two lists are passed by position, added first and deleted second; swapping the
            // arguments would reverse the edit.
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_EditStudentSubject(studentId, addedSubjects, deletedSubjects), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }
        private async Task<HttpResponseMessage> AddTeacherSubjects(string studentId, string lstSubject, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            // Same request shape as the student add, but aimed at the teacher endpoint with the id
            // carried in studentId.
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_AddTeacherSubject(studentId, lstSubject), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }

        #endregion
    }
}
