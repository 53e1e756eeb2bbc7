/*
 * Declares Google sign-in, which returns a GoogleUser, and a sign-out that returns a string.
 */
using Evvotix.Models.SocialMedia;
using System.Threading.Tasks;

namespace Evvotix.Services.Interfaces.Authentication
{
    public interface IGoogleService
    {
        Task<GoogleUser> LoginAsync();

        Task<string> LogoutAsync();
    }
}
