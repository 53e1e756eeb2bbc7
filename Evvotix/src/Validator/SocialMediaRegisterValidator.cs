/*
 * Applies the email-and-password form's rules without any password fields. Email uses NotEmpty
 * alone, which also fails on null, with Cascade Stop so that only the first failure is reported.
 */
using FluentValidation;
using Plugin.FacebookClient;
using Evvotix.ViewModels;
using static Evvotix.Resources.Strings.AppResource;
namespace Evvotix.Validator
{
    public class SocialMediaRegisterValidator : AbstractValidator<RegisterViewModel>
    {
        public SocialMediaRegisterValidator()
        {
            RuleFor(x => x.Email).Cascade(FluentValidation.CascadeMode.Stop).NotEmpty().WithMessage(EmptyEmail).EmailAddress().WithMessage(EmailMessage);
            RuleFor(x => x.FullName).NotNull().WithMessage(EmptyUserName);
            RuleFor(x => x.FullName).NotEqual(x => x.Email).WithMessage(FullNameMessage);
            RuleFor(x => x.StudingYear).NotEqual(0).WithMessage(EmptySDY).When(x => x.UserRole == Models.UserRole.Student);
            // Must(x => x) passes only when AcceptPolicy is true.
            RuleFor(x => x.AcceptPolicy).Must(x => x).WithMessage(UnAcceptPolicy);


        }

    }
}
