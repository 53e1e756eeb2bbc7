/*
 * Chain link that acts when the user has an email but neither the email nor the mobile number is
 * confirmed. It passes the user under "UserProfile", queues the email verification page and stops
 * the chain; otherwise the chain passes on.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class EmailVerificationNavigationHandler : Handler
    {

        public EmailVerificationNavigationHandler(Handler next) : base(next)
        {

        }

        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;
            // A confirmed mobile number skips this step even when the email is unconfirmed, so
            // either confirmation is enough to avoid it.
            if (!model.EmailConfirmed &&
                   !string.IsNullOrEmpty(model.Email) &&
                   !model.MobileNumberConfirmed)
            {
                prams.Add("UserProfile", model);
                pages.Add("VerificationEmailPage");
                result = true;
            }
            return result;
        }
    }
}
