/*
 * Chain link that, for a user with a Facebook, Google or Office id, queues the home tab page
 * matching the role; other users are left untouched. It always returns false, so later handlers
 * still run and may append a page after this one.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Evvotix.Views;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class SocialNavigationHandler : Handler
    {
        /// <summary>
        /// Returns CurrentPage, which stays at its "userHome" default because doHandle never sets
        /// it.
        /// </summary>
        public string getPages()
        {
            return CurrentPage;
        }
        public string CurrentPage { get; set; } = "userHome";
        public SocialNavigationHandler(Handler handler) : base(handler)
        {
        }

        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;
            if (!string.IsNullOrEmpty(model.FacebookId) ||
                    !string.IsNullOrEmpty(model.GoogleId) ||
                    !string.IsNullOrEmpty(model.OfficeId))
            {
                // Students and users whose role is not yet known both go to the student home tab,
                // parents and teachers go to their own, and any other role goes to the landing
                // page.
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

            }
            return result;
        }
    }
}
