/*
 * Exposes the active login model as a bindable property and defines a Microsoft variant of that
 * model. Registering that variant fills MicrosoftId from a sign-in service call, and its validity
 * depends on that id alone.
 */
using Evvotix.Services.Interfaces.Authentication;
using Evvotix.Validation;
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Data
{
    public class LoginViewModel : ObservableObject
    {
        public LoginViewModel(IFacebookService facebookService)
        {
        }

        BaseLoginModel loginModel;
        public BaseLoginModel LoginModel
        {
            get => loginModel;
            set
            {
                if (object.Equals(loginModel, value))
                    return;

                loginModel = value;
                OnPropertyChanged(nameof(LoginModel));
            }
        }
    }
    public class MicrosoftModel : BaseLoginModel
    {
        public IMicrosoftAuthService _microsoftAuthService { get; set; }
        public MicrosoftModel(IMicrosoftAuthService microsoftAuthService)
        {
            // Empties the inherited Email, MobileNumber, FacebookId, Password and GoogleId values,
            // so registration sets only the Microsoft id.
            Email.Value = string.Empty;
            MobileNumber.Value = string.Empty;
            FacebookId.Value = string.Empty;
            Password.Value = string.Empty;
            GoogleId.Value = string.Empty;
            _microsoftAuthService = microsoftAuthService;
            MicrosoftId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "" });
        }

        public async override Task RegisterModel()
        {
            // Without a service the call finishes without signing in, and MicrosoftId stays as it
            // was.
            if (_microsoftAuthService != null)
            {
                await MicrosoftRegister();
            }
        }
        public async Task MicrosoftRegister()
        {
            // Needs a non-null service, which RegisterModel checks before calling. A null sign-in
            // result leaves MicrosoftId unchanged, so IsValid then checks the earlier value.
            var microsoft = await _microsoftAuthService.OnSignInAsync();
            if (microsoft != null)
            {
                this.MicrosoftId.Value = microsoft.Id;
            }
        }

        public override bool IsValid()
        {
            return MicrosoftId.Validate();
        }
    }
}
