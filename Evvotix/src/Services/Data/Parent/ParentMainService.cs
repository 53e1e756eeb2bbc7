/*
 * Wraps the parent-side learning endpoints of IParentMainApi: listing a parent's students,
 * removing a student from a parent, and removing a subject from a student. Each public method
 * calls a private request helper. The helper builds a UserInitiated Fusillade request through
 * authApi, hands it to the base RemoteRequestAsync, records a CancellationTokenSource in the
 * shared runningTasks under the task's Id, and awaits the HttpResponseMessage. The public method
 * reads the body with SerializeObjectAsync only when the status code is a success. Otherwise it
 * returns the result object it created at its start.
 */
#region Usings
using Fusillade;
using Acr.UserDialogs;
using MonkeyCache.FileStore;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.RefitAPI;
using Evvotix.ViewModels;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;
#endregion
namespace Evvotix.Services.Data.Parent
{
    public class ParentMainService : BaseService, IParentMainService
    {
        #region Properities
        /// <summary>
        /// One client wrapper per service instance, bound to the ApiConstants.BaseLMS address;
        /// GetApi chooses the Fusillade priority on each call.
        /// </summary>
        private IApiService<IParentMainApi> authApi = new ApiService<IParentMainApi>(ApiConstants.BaseLMS);
        #endregion
        #region Constructors
        /// <summary>
        /// Connectivity, dialogs and settings go to BaseService; the _settingsService that
        /// RemoveStudent reads comes from there.
        /// </summary>
        public ParentMainService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {
        }
        #endregion



        #region Methods
        public async Task<Error> RemoveSubjectFromStudent(string StudentId, string SubjectId, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            // Starts as an empty Error, so a non-success status leaves the caller with this
            // default instead of a parsed body.
            var ModelReturn = new Error();

            var res = await RemoveStudentSubject(StudentId,SubjectId, tkn.Token);

            if (res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<Error>(res);
            }

            return ModelReturn;
        }
        public async Task<Error> RemoveStudent(string StudentId,int StudentRole, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            var ModelReturn = new Error();
            // The parent side of the link is always the signed-in user's id from settings, not a
            // caller argument; StudentRole is forwarded unchanged to the delete endpoint.
            string parentId = _settingsService.UserIdSetting;
            var res = await RemoveParentKid(parentId, StudentId, StudentRole,tkn.Token);

            if (res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<Error>(res);
            }

            return ModelReturn;
        }
        public async Task<ParentHomeViewModel> FETCHPARENTSTUDENTS(string userId, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            // Returned as-is when the status is not a success; for example, a 500 response gives
            // the caller an empty ParentHomeViewModel.
            var ModelReturn = new ParentHomeViewModel();

            var res = await FetchPartentStudentList(userId, tkn.Token);

            if (res.IsSuccessStatusCode)
            {
                // The success body is read as a whole ParentHomeViewModel, so the endpoint's JSON
                // is mapped straight onto that view model's properties.
                ModelReturn = await SerializeObjectAsync<ParentHomeViewModel>(res);
            }

            return ModelReturn;
        }
      

        #endregion

        #region API
        private async Task<HttpResponseMessage> FetchPartentStudentList(string userId,CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            // Priority.UserInitiated puts the request in Fusillade's queue for calls the user is
            // waiting on; the 3 is passed as-is to RemoteRequestAsync.
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_GetParentKid(userId), 3);
            // The source is stored under this task's Id in the base class's runningTasks before
            // the await, so the entry is present while the request is in flight.
            runningTasks.Add(task.Id, tkn);
            return await task;
        }
        private async Task<HttpResponseMessage> RegisterStudent(LMS_ParentKidRegisterDTO model, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_ParentKidRegister(model), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }
        private async Task<HttpResponseMessage> RemoveStudentSubject(string StudentId,string SubjectId, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_DeleteStudentSubject(StudentId, SubjectId), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }
        private async Task<HttpResponseMessage> RemoveParentKid(string ParentId, string StudentId, int StudentRole, CancellationToken cancellationToken) 
        {
            var tkn = new CancellationTokenSource();
            // Parent id, student id and role are sent together to identify the parent–student link
            // to delete.
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_ParentKidDelete(ParentId, StudentId, StudentRole), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }

        private async Task<HttpResponseMessage> InviteStudent(string userId, string emailOrMobile, CancellationToken cancellationToken)
        {
            var tkn = new CancellationTokenSource();
            var task = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Priority.UserInitiated).LMS_ParentKidInvitation(userId, emailOrMobile), 3);
            runningTasks.Add(task.Id, tkn);
            return await task;
        }

        #endregion
    }
}
