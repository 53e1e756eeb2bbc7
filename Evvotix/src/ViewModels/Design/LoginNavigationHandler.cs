/*
 * Runs a handler chain with its own page list and navigation parameters, then reports the last
 * page any handler appended, or "LandingPage" when none did. The parameters are filled but not
 * exposed, and the list is never cleared between calls.
 */
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using System.Collections.Generic;

namespace Evvotix.ViewModels.Design
{
    public class LoginNavigationHandler
    {
        private Handler handler;
        private List<string> pages = new List<string>();
        private readonly NavigationParameters prams = new NavigationParameters();

        public LoginNavigationHandler(Handler handler)
        {
            this.handler = handler;
        }
        public void handleNagigate(User model)
        {
            handler.handle(model, pages, prams);
        }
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
