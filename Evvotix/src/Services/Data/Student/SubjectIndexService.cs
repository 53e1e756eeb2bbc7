/*
 * Retrieves a subject's index for a student. GetSubjectIndexTerm and all three GetSubjectIndex
 * overloads funnel into the three-argument GetSubjectIndex, which starts
 * LMS_GetStudentSubjectIndex through RemoteRequestAsync and registers its cancellation source in
 * runningTasks. The callers differ only in where the user id comes from and which type the 2xx
 * body is read into. Non-2xx responses yield a freshly constructed DTO.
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
    public class SubjectIndexService : BaseService, ISubjectIndexService
    {
        IApiService<ISubjectIndexApi> authApi =
            new ApiService<ISubjectIndexApi>(ApiConstants.BaseLMS);
        public SubjectIndexService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {

        }

        /// <summary>
        /// Uses the signed-in user's id from settings. The call below resolves to the
        /// three-argument overload because of its CancellationToken argument.
        /// </summary>
        public async Task<SubjectIndexDTO> GetSubjectIndex(string subjectId)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
           SubjectIndexDTO ModelReturn = new SubjectIndexDTO();
            string UserId = _settingsService.UserIdSetting;
            HttpResponseMessage Response = await GetSubjectIndex(UserId, subjectId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<SubjectIndexDTO>(Response);
            }

            return ModelReturn;

        }

        /// <summary>
        /// Same as the one-argument overload, but the user id is supplied by the caller instead of
        /// read from settings.
        /// </summary>
        public async Task<SubjectIndexDTO> GetSubjectIndex(string userId,string subjectId)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            SubjectIndexDTO ModelReturn = new SubjectIndexDTO();
            HttpResponseMessage Response = await GetSubjectIndex(userId, subjectId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<SubjectIndexDTO>(Response);
            }

            return ModelReturn;

        }

        /// <summary>
        /// Reads the same endpoint's response as SubjectIndexTermDTO instead of SubjectIndexDTO, so
        /// both types depend on one payload.
        /// </summary>
        public async Task<SubjectIndexTermDTO> GetSubjectIndexTerm(string userId,string subjectId)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            SubjectIndexTermDTO ModelReturn = new SubjectIndexTermDTO();
            HttpResponseMessage Response = await GetSubjectIndex(userId, subjectId, cancellationTokenSource.Token);
            if (Response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<SubjectIndexTermDTO>(Response);
            }

            return ModelReturn;

        }
        /// <summary>
        /// Public and returns the raw response. Its own new source supplies the request token and
        /// is stored under the task's Id before the await.
        /// </summary>
        public async Task<HttpResponseMessage> GetSubjectIndex(string UserId, string SubjectId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            var task = RemoteRequestAsync(authApi.GetApi().LMS_GetStudentSubjectIndex(UserId, SubjectId, cancellationTokenSource.Token),3);

            runningTasks.Add(task.Id, cancellationTokenSource);

            return await task;
        }
    }



}
