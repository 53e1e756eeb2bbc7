/*
 * Chain link that queues the home tab page for the user's role, whatever the login method, and
 * returns false so the chain continues. Students and users whose role is not yet known get the
 * student home tab, parents and teachers get their own, and any other role gets the landing page.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Plugin.FirebasePushNotification;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class UserHomeNavigationHandler : Handler
    {
        private Handler _handler;
        public UserHomeNavigationHandler(Handler handler) : base(handler)
        {
            _handler = handler;
        }

        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;

            // Because a page is added for every role, a wrapper's GetNavigationPage returns this
            // page unless a later handler appends another.
            switch (model.UserRole)
            {
                case UserRole.STUDENT:
                    pages.Add("StudentHomeTabPage");
                    break;
                case UserRole.PARENT:
                    pages.Add("ParentHomeTabPage");
                    break;
                case UserRole.TEACHER:
                    pages.Add("TeacherHomeTabPage");
                    break;
                case UserRole.Dont_Know_Yet:
                    pages.Add("StudentHomeTabPage");
                    break;
                default:
                    pages.Add("LandingPage");
                    break;
            }

            return result;
        }


    }
}
