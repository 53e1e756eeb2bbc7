/*
 * Fetches a student's subject progress for a term from the LMS backend and records failed calls in
 * the cloud log. Both public methods call the same GetStudentProgress request and differ only in
 * the DTO type the body is deserialized into. GetStudentProgress starts the API call with
 * user-initiated priority and a token from a new CancellationTokenSource. It stores that source in
 * the inherited runningTasks under the task's Id and awaits the response. The callers then parse
 * on a success status and, as a separate step, log any status other than 200.
 */
using Acr.UserDialogs;
using Evvotix.DTO;

using Evvotix.Constant;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.RefitAPI;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data
{
    public class SubjectProgressService : BaseService, ISubjectProgressService
    {
        #region Private
        protected ICloudLogService _cloudLogService;
        private IApiService<ISubjectProgressApi> authApi =
            new ApiService<ISubjectProgressApi>(ApiConstants.BaseLMS);
        #endregion
        public SubjectProgressService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService, ICloudLogService cloudLogService) :
            base(connectivity, userDialogs, settingsService)
        {
            _cloudLogService = cloudLogService;
        }
        /// <summary>
        /// This Method To Get Student Progress 
        /// </summary>
        public async Task<SubjectProgressDTO> GETUSERPROGRESS(string StudentId, int Term)
        {
            var tokenSource = new CancellationTokenSource();
            // Returned unchanged when the status is not successful, so callers get an empty DTO
            // rather than null on that path.
            SubjectProgressDTO ModelReturn = new SubjectProgressDTO();
            string userId = _settingsService.UserIdSetting;
            var response = await GetStudentProgress(StudentId, Term, tokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<SubjectProgressDTO>(response);

            }
            // Tested independently of the success check. A 404 skips parsing and logs "NotFound"
            // with the body. A 204 counts as success and is parsed, yet it is still logged because
            // it is not 200.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                Exception _exception = new Exception("Failed to get StudentProgress");
                var data = new System.Collections.Generic.Dictionary<string, string>();
                // The raw body is read so the log entry carries the server's reply alongside the
                // status, user id, user name and requested student id.
                var content = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", content);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("StudentId: ", StudentId);
                _cloudLogService.LogError(_exception, data);

            }

            return ModelReturn;
        }
        /// <summary>
        /// This Method To Get Subject Composite And Term Progress
        /// </summary>
        public async Task<SubjectTermProgressDTO> GetSubjectIndexTermProgress(string StudentId, int Term)
        {
            var tokenSource = new CancellationTokenSource();
            SubjectTermProgressDTO ModelReturn = new SubjectTermProgressDTO();
            string userId = _settingsService.UserIdSetting;
            var response = await GetStudentProgress(StudentId, Term, tokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                // Same request as GETUSERPROGRESS, with the body read into SubjectTermProgressDTO
                // instead.
                ModelReturn = await SerializeObjectAsync<SubjectTermProgressDTO>(response);
            }
            // Same split as above: parsing follows IsSuccessStatusCode, while logging fires for
            // anything but exactly 200.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                Exception _exception = new Exception("Failed to get StudentProgress");
                var data = new System.Collections.Generic.Dictionary<string, string>();
                var content = await response.Content.ReadAsStringAsync();
                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", content);
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("StudentId: ", StudentId);
                _cloudLogService.LogError(_exception, data);
            }
            return ModelReturn;
        }
        #region Service
        /// <summary>
        /// This Method To Get Full Student Progress 
        /// </summary>

        public async Task<HttpResponseMessage> GetStudentProgress(string StudentId, int Term, CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();

            // The token handed to the API call comes from this local source, the same one
            // registered in runningTasks below.
            var result = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Fusillade.Priority.UserInitiated).LMS_GetStudentSubjectProgressReport(StudentId, Term, tokenSource.Token), 3);
            runningTasks.Add(result.Id, tokenSource);
            return await result;
        }
        #endregion
    }
}
