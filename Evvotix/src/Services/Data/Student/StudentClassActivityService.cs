/*
 * Fetches a student's activity list for one class and sends activity status changes to the LMS
 * API. Each public method starts with a default result and calls a private helper, which starts
 * the request through the base class's RemoteRequestAsync. The default is replaced with the
 * deserialized body only when the status code is in the 2xx range. The student id for the read
 * comes from the settings service, not from the caller.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading.Common;
using FluentValidation.Results;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class StudentClassActivityService : BaseService, IStudentClassActivityService
    {
        /// <summary>
        /// Client for the class-activity endpoints, created once per service instance against
        /// ApiConstants.BaseLMS.
        /// </summary>
        IApiService<IStudyClassAPI> authApi =
         new ApiService<IStudyClassAPI>(ApiConstants.BaseLMS);

        public StudentClassActivityService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {

        }
        /// <summary>
        /// A 404 or 500 response leaves ModelReturn as the empty ClassStudentActivityDTO built
        /// below, so callers get an empty object rather than null for non-2xx answers.
        /// </summary>
        public async Task<ClassStudentActivityDTO> GetStudentClassActivity(int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            ClassStudentActivityDTO ModelReturn = new ClassStudentActivityDTO();

            HttpResponseMessage Response = await GetStudentClassActivityData(_settingsService.UserIdSetting, ClassId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<ClassStudentActivityDTO>(Response);
            }

            return ModelReturn;

        }
        /// <summary>
        /// Mirrors the read path. On success the response body is read as an Error model; otherwise
        /// the newly constructed Error is returned. Status is passed through unchanged.
        /// </summary>
        public async Task<Error> UpdateStudentActivityStatus(int StudentActivityId, int Status, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            Error ModelReturn = new Error();

            HttpResponseMessage Response = await UpdateStudentActivityStatusData(StudentActivityId, Status, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<Error>(Response);
            }

            return ModelReturn;

        }
        private async Task<HttpResponseMessage> GetStudentClassActivityData(string StudentId, int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetStudentClassActivity(StudentId, ClassId, cancellationTokenSource.Token),3);

            // Stores the source under the task's Id in the base class's runningTasks before
            // awaiting. This way the source that supplied this request's token is on record for as
            // long as the request runs.
            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
        private async Task<HttpResponseMessage> UpdateStudentActivityStatusData(int StudentActivityId, int Status, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            // Same pattern as the read helper: the request token comes from the source that is
            // registered just below.
            var task = RemoteRequestAsync(authApi.GetApi().LMS_UpdateStudentActivityStatus(StudentActivityId, Status, cancellationTokenSource.Token),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
    }
}
