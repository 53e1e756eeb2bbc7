/*
 * Wraps the notification endpoints of the LMS service. Push-token updates go out on the
 * background-priority client, while the list, the unseen count and the parent invitation use the
 * user-initiated one. Each call passes through SendAsync and is read back into its DTO with
 * ReadAsync. The token can be sent two ways: a POST with an LMS_UpdateToken body, or a GET form
 * that takes the user id and token as arguments.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.Services.RefitAPI;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Notification
{
    /// <summary>
    /// The device's push token on the server, the user's notifications and their unseen counts,
    /// and a parent's invitation to a kid.
    /// </summary>
    public class NotificationService : BaseService, INotificationService
    {
        private IApiService<INotificationApi> authApi = new ApiService<INotificationApi>(ApiConstants.BaseLMS);

        public NotificationService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
            : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// Sends the stored push token for the signed-in user.
        /// </summary>
        public Task<UpdateNotificationResponseDTO> UpdateUserToken()
        {
            // Reads both the user id and the token from settings and delegates to the POST
            // overload below.
            return UpdateUserToken(_settingsService.UserIdSetting, _settingsService.TokenSetting);
        }

        /// <summary>
        /// Sends the stored push token for the given user, by the GET form of the same operation.
        /// </summary>
        public async Task<UpdateNotificationResponseDTO> UpdateUserTokenAlternative(string UserId)
        {
            // Only the user id comes from the caller; the token is still the stored one.
            // CancellationToken.None means the caller cannot cancel this call.
            var response = await SendAsync(authApi.GetApi(Priority.Background).LMS_UpdateUserToken(UserId, _settingsService.TokenSetting, CancellationToken.None));
            return await ReadAsync<UpdateNotificationResponseDTO>(response);
        }

        public async Task<UpdateNotificationResponseDTO> UpdateUserToken(string UserId, string Token)
        {
            // Here the user id and token go in the request body, not as arguments.
            var model = new LMS_UpdateToken { UserId = UserId, Token = Token };
            var response = await SendAsync(authApi.GetApi(Priority.Background).Post_User_Token(model));
            return await ReadAsync<UpdateNotificationResponseDTO>(response);
        }

        public async Task<ParentKidInvitationDTO> ParentKidInvitation(LMS_ParentKidInvitation model, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).Post_Parent_Invitation(model));
            return await ReadAsync<ParentKidInvitationDTO>(response);
        }

        public async Task<NotificationListDTO> GetNotification(string UserId, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetNotificationList(UserId));
            return await ReadAsync<NotificationListDTO>(response);
        }

        public async Task<NotificationInvitationCountDTO> GetNotificationInvitationNo(string UserId, CancellationToken cancellationToken)
        {
            // Returns the count of new notifications and invitations for the given user, not the
            // list itself.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetNewNotificationNo(UserId));
            return await ReadAsync<NotificationInvitationCountDTO>(response);
        }

    }
}
