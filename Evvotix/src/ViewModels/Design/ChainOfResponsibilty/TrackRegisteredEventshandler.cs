/*
 * Chain link that reports a registration analytics event based on role and always lets the chain
 * continue. Students report their studying year, parents and teachers report their profile type,
 * and users whose role is not yet known report nothing.
 */
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using System.Collections.Generic;
using Evvotix.Resources;
using Evvotix.Services.Data;
using Prism.Navigation;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class TrackRegisteredEventshandler : Handler
    {
        readonly ITrackEventsServices _trackEventsServices;
        public TrackRegisteredEventshandler(Handler handler , IFirebaseAnalyticsService eventTracker) : base(handler)
        {
            // The tracking service is built here from the analytics service passed in, rather than
            // being injected itself.
            _trackEventsServices = new TrackEventsServices(eventTracker);
        }
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;

            // The switch has no default, so roles not listed here send no event.
            switch (model.UserRole)
            {
                case UserRole.STUDENT:
                    _trackEventsServices.TrackRegisteredStudentStudyingYear(model.StudingYear);
                    break;
                case UserRole.PARENT:
                    _trackEventsServices.TrackRegisteredProfileType(model.UserRole);
                    break;
                case UserRole.TEACHER:
                    _trackEventsServices.TrackRegisteredProfileType(model.UserRole);
                    break;
                case UserRole.Dont_Know_Yet: // Social user
                    break;
            }

            return result;
        }
    }
}
