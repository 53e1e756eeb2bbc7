/*
 * Chain link that sets the app theme from the user's role and never stops the chain. A null user
 * gets the default light theme. Students and users whose role is not yet known share the student
 * theme, parents and teachers get their own, and any other role leaves the theme unchanged.
 */
using Prism.Navigation;
using Evvotix.Helpers;
using Evvotix.Models;
using System.Collections.Generic;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class SetUserThemeHandler : Handler
    {
        private Handler _handler;

        public SetUserThemeHandler(Handler next) : base(next)
        {
            _handler = next;
        }
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            // The null check has to come first because the role switch below reads model.UserRole.
            if (model == null)
            {
                ThemeHelper.SetAppTheme(Theme.DefaultLight);
                return false;
            }
            var result = false;

            switch (model.UserRole)
            {
                case UserRole.STUDENT:
                    ThemeHelper.SetAppTheme(Theme.Student);
                    break;
                case UserRole.PARENT:
                    ThemeHelper.SetAppTheme(Theme.Parent);
                    break;
                case UserRole.TEACHER:
                    ThemeHelper.SetAppTheme(Theme.Teacher);
                    break;
                case UserRole.Dont_Know_Yet:
                    ThemeHelper.SetAppTheme(Theme.Student);
                    break;
                default:
                    break;
            }

            return result;
        }
    }
}
