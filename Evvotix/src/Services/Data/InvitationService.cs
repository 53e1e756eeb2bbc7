/*
 * Sends invitation requests to the LMS backend through a Refit-backed API wrapper and turns the
 * HTTP replies into model objects. Each public method calls its private helper in the Services
 * region. The helper starts the remote call with user-initiated priority, registers a fresh
 * CancellationTokenSource in the inherited runningTasks under the task's Id, and then awaits the
 * response. The public method deserializes the body only on a success status and otherwise hands
 * back an empty, default-constructed model.
 */
using Acr.UserDialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.RefitAPI;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;
using Evvotix.Constant;

namespace Evvotix.Services.Data
{
    public class InvitationService : BaseService, IInvitationService
    {
        /// <summary>
        /// Built once per service instance against ApiConstants.BaseLMS; both request helpers get
        /// their API client from it.
        /// </summary>
        private IApiService<IInvitationAPI> authApi =
             new ApiService<IInvitationAPI>(ApiConstants.BaseLMS);
        public InvitationService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
            : base(connectivity, userDialogs, settingsService)
        {
        }
        /// <summary>
        /// This Method to Accept Or  Reject Invitation 
        /// </summary>
        public async Task<Error> ActionOnInvitation(string userId, int invitationId, int Action, CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();

            // Stays this empty Error when the status is not successful, so a failed request yields
            // an empty object instead of a parsed body.
            Error ModelReturn = new Error();
            var result = await ActionOnInvitationService(userId, invitationId, Action, tokenSource.Token);
            if (result.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<Error>(result);
            }
            return ModelReturn;
        }
        /// <summary>
        /// This Get Invitation For Parent and Student 
        /// </summary>
        public async Task<InvitationDTO> GetInvitationList(string UserId, CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();

            // Same rule as in ActionOnInvitation: without a success status the caller receives
            // this empty InvitationDTO.
            InvitationDTO ModelReturn = new InvitationDTO();
            var result = await GetInvitationListService(UserId, tokenSource.Token);
            if (result.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<InvitationDTO>(result);
            }
            return ModelReturn;
        }
        #region Services
        private async Task<HttpResponseMessage> ActionOnInvitationService(string userId, int invitationId, int Action, CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();
            // The task is held unawaited first so its Id can serve as the runningTasks key before
            // the await.
            var result = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Fusillade.Priority.UserInitiated).LMS_ActionOnInvitation(userId, invitationId, Action), 3);
            runningTasks.Add(result.Id, tokenSource);
            return await result;
        }
        private async Task<HttpResponseMessage> GetInvitationListService(string UserId, CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();
            var result = RemoteRequestAsync<HttpResponseMessage>(authApi.GetApi(Fusillade.Priority.UserInitiated).LMS_GetInvitationList(UserId), 3);
            runningTasks.Add(result.Id, tokenSource);
            return await result;
        }
        #endregion
    }
}
