/*
 * Wraps a handler chain. handleNagigate runs the chain with this object's own page list and
 * navigation parameters, which the handlers fill in. The getters then read the chosen page and the
 * collected parameters.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design
{
    public class BaseNavigationHandler
    {
        private Handler handler;
        private List<string> pages = new List<string>();
        private readonly NavigationParameters prams = new NavigationParameters();
        public BaseNavigationHandler(Handler handler)
        {
            this.handler = handler;
        }        

        public void handleNagigate(User model)
        {
            handler.handle(model, pages, prams);
        }

        public NavigationParameters GetPageParams()
        {
            return prams;
        }

        /// <summary>
        /// The last page appended wins. For example, if the chain added "UpdateUserProfileForm" and
        /// then "StudentHomeTabPage", the result is "StudentHomeTabPage". With nothing added it
        /// falls back to "LandingPage". The list is never cleared, so pages from earlier
        /// handleNagigate calls stay in it.
        /// </summary>
        public string GetNavigationPage()
        {
            if (pages.Count > 0)
            {
                var index = pages.Count - 1;
                return pages[index];
            }
            return "LandingPage";
        }
    }
}
