/*
 * Validates optional profile details: a mobile number, when one is given, needs at least 11
 * characters, and a governorate must be non-zero once Country is above zero.
 */
using System;
using FluentValidation;
using Evvotix.Models;
using Evvotix.ViewModels;

using static Evvotix.Resources.Strings.AppResource;
using static System.String;
namespace Evvotix.Validator
{
    public class UpdateRegistrationValidation : AbstractValidator<SecondaryProfile>
    {
        public UpdateRegistrationValidation()
        {
            RuleFor(x => x.MobileNumber).MinimumLength(11).WithMessage(MobNumEr).When(x => !IsNullOrEmpty(x.MobileNumber));
            RuleFor(x => x.Governorate).NotEqual(0).WithMessage(EmptyGov).When(x => x.Country > 0);
        }

    }
}
