/*
 * Chain link that stores the user as the shared static current user on ViewModelBase, wrapping
 * parents in ParentUser. It adds no pages and always returns false, so the chain continues.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class FetchCurrentUserHandler : Handler
    {
        public FetchCurrentUserHandler(Handler handler) : base(handler) { }
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            if (model.UserRole == UserRole.PARENT)
            {
                ViewModelBase._currentUser = new ParentUser(model);
            }
            else
            {
                ViewModelBase._currentUser = model;
            }
            return false;
        }
    }
}
