/*
 * Chain link that takes over navigation while subscription tracking is active. Unauthenticated
 * users go to the subscription guide. Authenticated students, and users whose role is not yet
 * known, go to the subscription form with grade, user and product parameters. It stops the chain
 * only in these two cases; otherwise the next handler decides.
 */
using System.Collections.Generic;
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Services.Interfaces.Authentication;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class DeepLinkTrackHandler : Handler
    {
        private ITrackSubscriptionEvents _trackEvents { get; }
        private IAuthenticationService2 _auth { get; }

        public DeepLinkTrackHandler(Handler handler , ITrackSubscriptionEvents trackEvents,IAuthenticationService2 auth) : base(handler)
        {
            _trackEvents = trackEvents;
            _auth = auth;
        }

        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            // When tracking is inactive, nothing is added and the chain continues.
            if (!_trackEvents.Active)
            {
                return false;
            }
            if (!_auth.IsUserAuthenticated())
            {
                pages.Add("LandingPage/SubscriptionGuidePage");
                return true;
            }
            if (_auth.IsUserAuthenticated())
            {
                // check if they are student
                if (model.UserRole == UserRole.STUDENT || model.UserRole == UserRole.Dont_Know_Yet)
                {
                    // A StudingYear of 0 is treated as unset and replaced by grade 1. For example,
                    // 0 gives a GradeId of 1 and 5 gives 5.
                    var GradeId = model.StudingYear != 0 ? model.StudingYear : 1;
                    prams.Add("GradeId", GradeId);
                    prams.Add("UserId", model.UserId);
                    prams.Add("PaymentProduct", "EvvoTix");
                    pages.Add("StudentHomeTabPage/SubscribtionFormPage");
                    return true;
                }
            }
            return false;
        }
    }
}
