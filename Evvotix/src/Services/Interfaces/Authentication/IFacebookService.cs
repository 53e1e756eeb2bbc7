/*
 * Declares Facebook sign-in, which returns a FacebookProfile, and a sign-out that returns a
 * string.
 */
using Evvotix.Models.SocialMedia;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Authentication
{
    public interface IFacebookService
    {
        Task<FacebookProfile> LoginUserAsync();

        Task<string> LogoutAsync();
    }
}
