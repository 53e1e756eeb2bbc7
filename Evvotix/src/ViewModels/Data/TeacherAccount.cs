/*
 * Teacher version of the shared account model: the parameterless constructor marks it with the
 * teacher role, and IsValid checks every field after run-time values are added.
 */
using Evvotix.Models;
using Evvotix.Validation;
using Role = Evvotix.Models.UserRole;


namespace Evvotix.ViewModels.Data
{
    public class TeacherAccount : BaseAccount
    {
        public TeacherAccount()
        {
            UserRole = (int)Role.Teacher;
        }
        public TeacherAccount(User user) : base(user)
        {

        }

        public  override bool IsValid()
        {
            AddRunTimeValues();
            // A missing social-login view model counts as valid, so each provider is checked only
            // when present.
            var IsFacebookValid = FacebookViewModel != null ? FacebookViewModel.IsValid() : true;
            var IsGoogleIdValid = GoogleViewModel != null ? GoogleViewModel.IsValid() : true;
            var IsMicrosoftIdValid = MicrosoftViewModel != null ? MicrosoftViewModel.IsValid() : true;
            // Each check is stored first instead of chained with &&, so every field is validated
            // even after an earlier one fails.
            var IsEmailValid = EmailOrPhone.Validate();
            var IsFullNameValid = FullName.Validate();
            var IsPasswordValid = Password.Validate();
            var IsComfirmPasswordValid = ConfirmPassword.Validate();
            var IsAcceptPolicyValid = AcceptPolicy.Validate();

            return IsFacebookValid && IsMicrosoftIdValid && IsGoogleIdValid && IsEmailValid && IsFullNameValid && IsPasswordValid && IsComfirmPasswordValid && IsAcceptPolicyValid;
        }

    }
}
