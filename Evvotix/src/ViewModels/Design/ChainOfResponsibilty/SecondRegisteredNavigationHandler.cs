/*
 * Chain link that always queues the profile update form and returns false. The next handler
 * therefore still runs, and any page it appends later becomes the last one, which is the page a
 * wrapper's GetNavigationPage picks.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class SecondRegisteredNavigationHandler : Handler
    {
        public SecondRegisteredNavigationHandler(Handler handler) : base(handler)
        {
        }
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;
            pages.Add("UpdateUserProfileForm");
            return result;
        }
    }
}
