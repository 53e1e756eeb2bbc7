/*
 * Requires a login password that is neither null nor empty; with CascadeMode.Stop, a null password
 * reports only the first message, not both.
 */
using FluentValidation;
using Evvotix.Models;

namespace Evvotix.Validator
{
    public class LoginValidator : AbstractValidator<LoginModel>
    {
        public LoginValidator()
        {
            RuleFor(x => x.Password).Cascade(CascadeMode.Stop)
                .NotNull().WithMessage("من فضلك قم بادخال كلمة السر")
                .NotEmpty().WithMessage("من فضلك قم بادخال كلمة السر ( لا تحتوي علي مسافة (");
        }
    }
}
