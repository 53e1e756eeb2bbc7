/*
 * Chain link that asks the notification service to refresh the user's push token whenever the role
 * is not the enum's default value, then lets the chain continue.
 */
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Notification;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class UpdateTokenHandler : Handler
    {
        INotificationService _notificationService;
        Handler _handler;
        public UpdateTokenHandler(Handler handler, INotificationService notificationService) : base(handler)
        {
            _handler = handler;
            _notificationService = notificationService;

        }
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;
            if (model.UserRole != default(UserRole))
            {
                // UpdateToken is started but not awaited, so doHandle returns before the token
                // update finishes and the chain carries on alongside it.
                UpdateToken(model.UserId);
            }
            return result;
        }
        
        /// <summary>
        /// A null notification service makes this a no-op.
        /// </summary>
        async Task UpdateToken(string userId)
        {
            if (_notificationService != null)
            {
                await _notificationService.UpdateUserTokenAlternative(userId);

            }
        }
    }
}
