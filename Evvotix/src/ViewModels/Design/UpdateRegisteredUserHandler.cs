/*
 * Runs a handler chain and reads page names from the handlers' NavigationPage properties.
 * GetNavigationPage prefers the next handler's page when it is set and otherwise uses the first
 * handler's, while GetCurrentPage always returns the first handler's own.
 */
using System.Collections.Generic;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Data;
using Prism.Navigation;

namespace Evvotix.ViewModels.Design
{
    public class UpdateRegisteredUserHandler
    {
        private List<string> pages;
        private Handler handler;
        private readonly NavigationParameters prams = new NavigationParameters();

        public UpdateRegisteredUserHandler(Handler handler)
        {
            this.handler = handler;
        }

        public void handleNagigate(User model)
        {
            handler.handle(model, pages, prams);
        }
        public string GetNavigationPage()
        {
            return handler.GetPageName();
        }
        public string GetCurrentPage()
        {
            return handler.GetCurrentPage();
        }
    }
}
