/*
 * Chain link that queues the email verification page when an email is set but neither the email
 * nor the mobile number is confirmed. In that case it stops the chain by returning true; otherwise
 * it adds nothing and the next handler runs.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class CheckConnectionHandler : Handler
    {
        public CheckConnectionHandler(Handler next) : base(next)
        {
        }

        /// <summary>
        /// Unlike the email verification handler, it adds no navigation parameters.
        /// </summary>
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;

            if (!model.EmailConfirmed &&
                   !string.IsNullOrEmpty(model.Email) &&
                   !model.MobileNumberConfirmed)
            {
                pages.Add("VerificationEmailPage");
                result = true;
            }
            return result;
        }
    }
}
