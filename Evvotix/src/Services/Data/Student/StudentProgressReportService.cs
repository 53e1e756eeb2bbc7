/*
 * Reads a student's progress data from three LMS endpoints: the progress calendar, a per-subject
 * chart report and rewards. Each public method creates its default DTO and awaits a private
 * helper, which starts the call through RemoteRequestAsync and records a cancellation source in
 * runningTasks. The body is deserialized only when the response is 2xx. Two of the three results
 * share the PrizesDTO type, so a change to that type touches both the subject report and the
 * rewards.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class StudentProgressReportService : BaseService, IStudenProgressReportService
    {
        /// <summary>
        /// Client for the progress endpoints, created per service instance against
        /// ApiConstants.BaseLMS.
        /// </summary>
        IApiService<IStudentProgress> authApi =
          new ApiService<IStudentProgress>(ApiConstants.BaseLMS);

        public StudentProgressReportService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {

        }

        /// <summary>
        /// Returns calendar progress for UserId. A non-2xx response leaves the new
        /// LMS_GetProgressCalenderDTO as the result.
        /// </summary>
        public async Task<LMS_GetProgressCalenderDTO> GetStudentProgressReportService(string UserId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            LMS_GetProgressCalenderDTO ModelReturn = new LMS_GetProgressCalenderDTO();

            HttpResponseMessage Response = await GetStudentProgressReport(UserId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<LMS_GetProgressCalenderDTO>(Response);
            }

            return ModelReturn;

        }

        /// <summary>
        /// Reads the LMS_GetStudentSubjectBichartReport response as PrizesDTO. A failed call yields
        /// an empty PrizesDTO.
        /// </summary>
        public async Task<PrizesDTO> GetStudentSubjectProgressReport(string UserId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            PrizesDTO ModelReturn = new PrizesDTO();

            HttpResponseMessage Response = await GetStudentSubjectProgressReportService(UserId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<PrizesDTO>(Response);
            }

            return ModelReturn;

        }
        /// <summary>
        /// Same shape as the subject report, but the data comes from LMS_GetStudentRewards.
        /// </summary>
        public async Task<PrizesDTO> GetStudentRewards(string UserId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            PrizesDTO ModelReturn = new PrizesDTO();

            HttpResponseMessage Response = await GetStudentSubjectRewards(UserId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<PrizesDTO>(Response);
            }

            return ModelReturn;
        }
        /// <summary>
        /// Each helper passes the token it receives to the API and registers a separately created
        /// source under the task's Id.
        /// </summary>
        private async Task<HttpResponseMessage> GetStudentProgressReport(string UserId, CancellationToken cancellationToken)
        {

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetProgressCalender(UserId, cancellationToken),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }

        private async Task<HttpResponseMessage> GetStudentSubjectProgressReportService(string UserId, CancellationToken cancellationToken)
        {

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            // The per-subject chart report endpoint, with the same registration and await order as
            // the calendar helper.
            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetStudentSubjectBichartReport(UserId, cancellationToken), 3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
        private async Task<HttpResponseMessage> GetStudentSubjectRewards(string UserId, CancellationToken cancellationToken)
        {

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            // The rewards endpoint, with the same registration and await order as the other two
            // helpers.
            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetStudentRewards(UserId, cancellationToken), 3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
    }
}
