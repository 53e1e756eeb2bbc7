/*
 * Runs a Microsoft sign-in through the injected service and stores the returned user id in
 * MicrosoftId, whose one rule is not-null-or-empty. IsValid therefore checks that a non-empty id
 * was captured by a sign-in.
 */
using Evvotix.Models.SocialMedia;
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Validation;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Data
{
    public class MicrosoftViewModel
    {
        public IMicrosoftAuthService _microsoftService { get; set; }
        public ValidatableObject<string> MicrosoftId { get; set; } = new ValidatableObject<string>();
        public MicrosoftViewModel(IMicrosoftAuthService microsoftService)
        {
            _microsoftService = microsoftService;

            MicrosoftId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "" });
        }

        public async Task<MicrosoftUser> FetchUserProfile()
        {
            if (_microsoftService != null)
            {
                MicrosoftUser microsoftUser = await _microsoftService.OnSignInAsync();
                if (microsoftUser != null)
                {
                    MicrosoftId.Value = microsoftUser.Id;
                    return microsoftUser;
                }
            }

            // Without a service or with a null sign-in result, an empty MicrosoftUser is returned
            // and MicrosoftId is left unchanged.
            return new MicrosoftUser();
        }

        public bool IsValid()
        {
            bool isValidMicrosoftId = MicrosoftId.Validate();
            return isValidMicrosoftId;
        }
    }
}
