/*
 * Runs a handler chain with its own page list and parameters. It reports the page from the first
 * handler's NavigationPage property, not from the collected list, so pages appended by handlers
 * are not read here.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design
{
    public class RegisterNavigationHandler
    {
        private Handler handler;
        private List<string> pages = new List<string>();
        private readonly NavigationParameters prams = new NavigationParameters();

        public RegisterNavigationHandler(Handler handler)
        {
            this.handler = handler;
        }

        public void handleNagigate(User model)
        {
            handler.handle(model, pages, prams);
        }

        public string GetNavigationPage()
        {
            return handler.NavigationPage;
        }

    }
}
