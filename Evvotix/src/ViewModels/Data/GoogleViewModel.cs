/*
 * Runs a Google sign-in through the injected service and keeps the returned user id in GoogleId,
 * which is validated only by a not-null-or-empty rule. IsValid therefore reports whether an id has
 * been captured, and ClearModelState resets it.
 */
using Evvotix.Models;
using Evvotix.Models.SocialMedia;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Validation;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Data
{
    public class GoogleViewModel
    {
        public IGoogleService _googleService { get; set; }
        public ValidatableObject<string> GoogleId { get; set; } = new ValidatableObject<string>();
        public GoogleViewModel(IGoogleService googleService)
        {
            _googleService = googleService;
            GoogleId.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "" });
        }

        public async Task<GoogleUser> FetchUserProfile()
        {
            if (_googleService != null) 
            {
                GoogleUser googleUser = await _googleService.LoginAsync();
                if(googleUser != null)
                {
                    GoogleId.Value = googleUser.Id;
                    return googleUser;
                }
            }

            // With no service or a null login result, an empty GoogleUser is returned and GoogleId
            // keeps its previous value.
            return new GoogleUser();
        }
        public void ClearModelState()
        {
            GoogleId.Value = null;
        }
        public bool IsValid()
        {
            bool isValidGoogleId = GoogleId.Validate();
            return isValidGoogleId;
        }
    }
}
