/*
 * Bindable filter entry that pairs an activity type id with its display text, raising a change
 * notification only when either value actually changes.
 */
using Prism.Mvvm;
using Evvotix.Validator;
using System.ComponentModel.DataAnnotations;
using Evvotix.Models.Enums;
using System;

namespace Evvotix.ViewModels
{
    public class ActivityTypeFilterViewModel : BindableBase
    {

       

        private int activityTypeId;
        public int ActivityTypeId
        {
            get => activityTypeId;
            set
            {
                if (activityTypeId == value)
                    return;

                activityTypeId = value;
                RaisePropertyChanged("ActivityTypeId");
            }
        }

        /// <summary>
        /// The backing field is public; assigning it directly raises no notification, only the
        /// property setter does.
        /// </summary>
        public string activityType;
        public string ActivityType
        {
            get => activityType;
            set
            {
                // Ordinal comparison, so values differing only in case still count as a change.
                if (string.Equals(activityType, value, StringComparison.Ordinal))
                    return;

                activityType = value;
                RaisePropertyChanged("ActivityType");
            }
        }
    }
}
