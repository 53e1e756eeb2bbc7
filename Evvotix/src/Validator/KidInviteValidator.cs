/*
 * Validates a parent's invitation form through its StudentId, which is treated as a phone number:
 * a null or empty value adds a failure on StudentId, and an all-digit value must have exactly 11
 * digits.
 */
using FluentValidation;
using FluentValidation.Validators;
using Evvotix.ViewModels.Parent;
using System.Linq;

namespace Evvotix.Validator
{
    public class KidInviteValidator : AbstractValidator<ParentSendInvitationPageViewModel>
    {
        public KidInviteValidator()
        {
            RuleFor(x => x).Custom((dto, context) =>
            {
                var phone = dto.StudentId;
                //if phone is an empty string add failure
                if (string.IsNullOrEmpty(phone))
                    context.AddFailure("StudentId", "Please F");
                else
                {
                    // Only an all-digit value gets the length check, so "0123456789" (10 digits)
                    // fails while an 11-digit value passes.
                    if (phone.All(char.IsDigit))
                    {
                        if (phone.Length != 11)
                            context.AddFailure("StudentId", "'" + phone + "' is not a valid phone number .");

                    }
                }
            });
        }
    }
}
