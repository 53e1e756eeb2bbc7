/*
 * Runs a Facebook login through the injected service and keeps the returned profile's id in a
 * validatable field. FetchUserProfile fills FacebookId, and IsValid then checks it against the
 * not-null-or-empty rule added in the constructor.
 */
using Evvotix.Models.SocialMedia;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Validation;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Data
{
    public class FacebookViewModel
    {
        public IFacebookService _facebookService { get; set; }

      
        public ValidatableObject<string> FacebookId { get; set; } = new ValidatableObject<string>();

        public FacebookViewModel(IFacebookService facebookService)
        {
            _facebookService = facebookService;
            FacebookId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "" });
        }

        public async Task<FacebookProfile> FetchUserProfile()
        {
            if (_facebookService != null)
            {
                var profile = await _facebookService.LoginUserAsync();
                if (profile != null)
                {
                    FacebookId.Value = profile.Id;
                    return profile;
                }
            }
            // Gives null when no service was injected or login returned no profile, leaving
            // FacebookId unchanged.
            return default;
        }
        public bool IsValid()
        {
            return FacebookId.Validate();
        }
    }
}
