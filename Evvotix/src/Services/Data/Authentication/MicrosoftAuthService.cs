// Plain stand-in for the Microsoft (MSAL) sign-in service, which is not rebuilt: it answers as a
// user who cancels the sign-in.
using System.Threading.Tasks;
using Evvotix.Models.SocialMedia;
using Evvotix.Services.Interfaces.Authentication;

namespace Evvotix.Services.Data.Authentication
{
    public class MicrosoftAuthService : IMicrosoftAuthService
    {
        /// <summary>
        /// The window the sign-in would open over; the Android activity sets it at start.
        /// </summary>
        public static object ParentWindow { get; set; }

        public MicrosoftAuthService()
        {
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Null, as when the user closes the sign-in: the callers then leave the Microsoft id unset.
        /// </summary>
        public Task<MicrosoftUser> OnSignInAsync()
        {
            return Task.FromResult<MicrosoftUser>(null);
        }

        public Task OnSignOutAsync()
        {
            return Task.CompletedTask;
        }
    }
}
