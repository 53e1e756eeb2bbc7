/*
 * Counterpart of the email verification step for phones. When the user has a mobile number but
 * neither it nor the email is confirmed, it passes the user under "UserProfile", queues the
 * message verification page and stops the chain; otherwise the next handler runs.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class MobileVerificationNavigationHandler : Handler
    {
        public MobileVerificationNavigationHandler(Handler next) : base(next)
        {

        }

        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;
            
            if (!model.MobileNumberConfirmed &&
                   !string.IsNullOrEmpty(model.MobileNumber) &&
                   !model.EmailConfirmed)
            {
                prams.Add("UserProfile", model);
                pages.Add("VerificationMessagePage");
                result = true;
            }
            return result;
        }
    }
}
