/*
 * Validates the student sign-up form on top of BaseAccount. The parameterless constructor marks a
 * new account as a student, and both validation steps add the StudyingYear check to the shared
 * ones.
 */
using Evvotix.Models;
using Role = Evvotix.Models.UserRole;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// A student's account: as the teacher's, and the grade must be chosen.
    /// </summary>
    public class StudentAccount : BaseAccount
    {
        /// <summary>
        /// New accounts start with the Student role, stored as its int value.
        /// </summary>
        public StudentAccount()
        {
            UserRole = (int)Role.Student;
        }

        /// <summary>
        /// Takes its values from an existing user through the base constructor. The role is not set
        /// here.
        /// </summary>
        public StudentAccount(User user) : base(user)
        {
        }

        public override bool IsValid()
        {
            // Runs first, ahead of every check.
            AddRunTimeValues();
            // A social-login view model that is not set counts as valid. One that is set must pass
            // its own IsValid.
            var IsFacebookValid = FacebookViewModel != null ? FacebookViewModel.IsValid() : true;
            var IsGoogleIdValid = GoogleViewModel != null ? GoogleViewModel.IsValid() : true;
            var IsMicrosoftIdValid = MicrosoftViewModel != null ? MicrosoftViewModel.IsValid() : true;
            // Every check runs, so each field shows its own message in one pass.
            var IsEmailValid = EmailOrPhone.Validate();
            var IsFullNameValid = FullName.Validate();
            var IsStudyingYearValid = StudyingYear.Validate();
            var IsPasswordValid = Password.Validate();
            var IsComfirmPasswordValid = ConfirmPassword.Validate();
            var IsAcceptPolicyValid = AcceptPolicy.Validate();

            // The results are combined only after every Validate has run. Chaining the calls with
            // && would stop at the first failure and skip the remaining messages.
            return IsFacebookValid && IsMicrosoftIdValid && IsGoogleIdValid && IsEmailValid && IsFullNameValid
                && IsStudyingYearValid && IsPasswordValid && IsComfirmPasswordValid && IsAcceptPolicyValid;
        }

        public override bool IsValidStepTwo()
        {
            // The base step runs first and its result is kept, so StudyingYear is still validated
            // and shows its message even when the base step fails.
            bool isValid = base.IsValidStepTwo();
            return StudyingYear.Validate() && isValid;
        }
    }
}
