/*
 * Logs a user's governorate and gender to analytics as one link in a handler chain. The
 * constructor passes the next handler to the base class and builds a TrackEventsServices from the
 * given analytics service. doHandle then makes one tracking call for each of the two fields that
 * is set.
 */
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Resources;
using System.Collections.Generic;
using Evvotix.Services.Data;
using Prism.Navigation;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class TrackUpdatedRegisteredEventhandler : Handler
    {
        readonly ITrackEventsServices _trackEventsServices;
        public TrackUpdatedRegisteredEventhandler(Handler next , IFirebaseAnalyticsService eventTracker) : base(next)
        {
            _trackEventsServices = new TrackEventsServices(eventTracker);
        }
        /// <summary>
        /// A value of 0 means unset, so that field is not logged. Never stops the chain.
        /// </summary>
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            // Never changes from false; the pages list and navigation parameters are not read.
            var result = false;
            if (model.Governorate != 0)
            {
                _trackEventsServices.TrackUserGovernorate(model.Governorate);
            }
            if (model.Gender != 0)
            {
                _trackEventsServices.TrackUserGender(model.Gender);
            }

            return result;
        }
    }
}
