/*
 * Declares Microsoft sign-in, which returns a MicrosoftUser, a sign-out, and a separate
 * synchronous Initialize step.
 */
using Evvotix.Models.SocialMedia;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Authentication
{
    public interface IMicrosoftAuthService
    {
        void Initialize();

        Task<MicrosoftUser> OnSignInAsync();
        Task OnSignOutAsync();
    }
}
