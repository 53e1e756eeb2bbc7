/*
 * Logs a user's role-based analytics as one link in a handler chain. The constructor passes the
 * next handler to the base class and builds a TrackEventsServices from the given analytics
 * service. doHandle switches on the user's role to pick the tracking call.
 */
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using System.Collections.Generic;
using Evvotix.Resources;
using Evvotix.Services.Data;
using Prism.Navigation;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class TrackUpdatedUserEventHandler : Handler
    {
        readonly ITrackEventsServices _trackEventsServices;
        public TrackUpdatedUserEventHandler(Handler handler , IFirebaseAnalyticsService eventTracker) : base(handler)
        {
            _trackEventsServices = new TrackEventsServices(eventTracker);
        }
        /// <summary>
        /// Same role-based logging as TrackRegisteredEventshandler, used for profile updates.
        /// </summary>
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;
            // With no default case, a role value outside the four listed ones logs nothing and
            // still returns false.
            switch (model.UserRole)
            {
                case UserRole.STUDENT:
                    // Students log their studying year, not their role, and the year is passed
                    // without the zero check used for governorate and gender.
                    _trackEventsServices.TrackRegisteredStudentStudyingYear(model.StudingYear);
                    break;
                case UserRole.PARENT:
                    // Parents and teachers share the same call, which logs the role itself as the
                    // profile type.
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
