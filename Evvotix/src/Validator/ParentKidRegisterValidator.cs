/*
 * Validates a parent's kid registration form with FluentValidation: the full name must not be
 * null, and school year, birth year and gender each fail when they equal zero.
 */
using FluentValidation;

using Evvotix.Models;
using Evvotix.ViewModels.Parent;

using static Evvotix.Resources.Strings.AppResource;
using static System.String;
namespace Evvotix.Validator
{
    public class ParentKidRegisterValidator : AbstractValidator<KidRegisterViewModel>
    {
        public ParentKidRegisterValidator()
        {
            RuleFor(x => x.FullName).NotNull().WithMessage(EmptyUserName);

            RuleFor(x => x.StudingYear).NotEqual(0).WithMessage(EmptySDY);

            RuleFor(x => x.YOB).NotEqual(0).WithMessage(EmptyYOB);

            RuleFor(x => x.Gender).NotEqual(0).WithMessage(EmptyGender);
        }

    }
}
