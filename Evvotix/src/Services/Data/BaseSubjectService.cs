/*
 * Fetches the subjects available for a grade from the LMS service as an AvailableSubjectDTO.
 * GETAVAILABLESUBJECTS calls GetAvailableSubjects, which sends the grade id through the inherited
 * RemoteRequestAsync at user-initiated priority with the argument 3. That priority is higher than
 * the background priority used for the app configuration request. The task id is recorded with its
 * CancellationTokenSource in the inherited runningTasks before the call is awaited.
 */
using Acr.UserDialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.RefitAPI;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data
{
    public class BaseSubjectService : BaseService, IBaseSubjectService<AvailableSubjectDTO>
    {

        #region CTR
        public BaseSubjectService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {
        }
        #endregion

        #region GET AVAILABLE SUBJECTS
        public async Task<AvailableSubjectDTO> GETAVAILABLESUBJECTS(string gradeId, CancellationToken cancellationToken)
        {
            var ss = new CancellationTokenSource();
            AvailableSubjectDTO ModelReturn = new AvailableSubjectDTO();
            HttpResponseMessage res = await GetAvailableSubjects(gradeId, ss.Token);
            // Only a success status is deserialized; any other status returns the new, empty DTO.
            if (res.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<AvailableSubjectDTO>(res);
            }
            return ModelReturn;
        }
        #endregion

        private IApiService<IBaseSubjectApi> authApi = new ApiService<IBaseSubjectApi>(ApiConstants.BaseLMS);
        private async Task<HttpResponseMessage> GetAvailableSubjects(string gradeId, CancellationToken cancellationToken)
        {
            var ss = new CancellationTokenSource();
            // The API call takes the token from the source created on the previous line, and that
            // same source is then recorded under this task's id.
            var task = base.RemoteRequestAsync(authApi.GetApi(Fusillade.Priority.UserInitiated).LMS_GetAvailableSubject(gradeId, ss.Token), 3);
            runningTasks.Add(task.Id, ss);
            return await task;
        }

    }
}
