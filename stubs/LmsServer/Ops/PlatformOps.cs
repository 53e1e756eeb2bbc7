// Replacement server for the app's ASMX web service: the platform's operations (the device's push
// token). Real work: changes the store.
namespace LmsServer.Ops
{
    [LmsOps]
    public static class PlatformOps
    {
        /// <summary>
        /// UpdateNotificationResponseDTO: keeps the device's push token on the user, so the
        /// server's notifications reach that device. An unknown user or an empty token is 10002.
        /// </summary>
        public static object LMS_UpdateUserToken(LmsRequest request)
        {
            string userId = request.RequireStr("UserId");
            string token = request.RequireStr("Token");
            User user = request.Store.FindUser(userId);
            if (user == null)
            {
                throw new LmsBadParameterException("UserId");
            }
            user.Token = token;
            LmsHost.Log("push token stored for " + user.Email);
            return LmsError.Ok();
        }
    }
}
