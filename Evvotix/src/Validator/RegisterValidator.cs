/*
 * Validates the full email-and-password registration form with FluentValidation. It checks email,
 * full name, password, password confirmation and policy acceptance, and checks school year only
 * for the student role.
 */
using FluentValidation;
using Evvotix.ViewModels;
using static Evvotix.Resources.Strings.AppResource;
namespace Evvotix.Validator
{
    public class RegisterValidator : AbstractValidator<RegisterViewModel>
    {
        public RegisterValidator()
        {
            // With Cascade Stop only the first failing check reports, so a null email yields one
            // EmptyEmail message and never an extra format error.
            RuleFor(x => x.Email).Cascade(FluentValidation.CascadeMode.Stop).NotNull().WithMessage(EmptyEmail).NotEmpty().WithMessage(EmptyEmail).EmailAddress().WithMessage(EmailMessage);
            RuleFor(x => x.FullName).NotNull().WithMessage(EmptyUserName);
            // The rule compares against the Email value of the same model, so a name typed
            // identical to the email fails.
            RuleFor(x => x.FullName).NotEqual(x => x.Email).WithMessage(FullNameMessage);
            // For any other role the rule is skipped, so a zero year passes.
            RuleFor(x => x.StudingYear).NotEqual(0).WithMessage(EmptySDY).When(x => x.UserRole == Models.UserRole.Student);
            RuleFor(x => x.Password).Cascade(FluentValidation.CascadeMode.Stop).NotNull().WithMessage(EmptyPassword).NotEmpty().WithMessage(EmptyPassword).MinimumLength(7).WithMessage(PasswordLong);
            // The check compares against the Password value at validation time, so later edits to
            // Password affect the result.
            RuleFor(x => x.ConfirmPassword).Cascade(FluentValidation.CascadeMode.Stop).NotNull().WithMessage(EmptyConfirmPassword).NotEmpty().WithMessage(EmptyConfirmPassword).Equal(x => x.Password).WithMessage(PasswordNotEquale);
            RuleFor(x => x.AcceptPolicy).Must(x => x).WithMessage(UnAcceptPolicy);
        }


    }
}
