/*
 * Holds dates that have activity, a start date, a maximum learning duration with its date, and an
 * Error.
 */
using System;
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LMS_GetProgressCalenderDTO
    {
        /// <summary>
        /// Starts as an empty list, so it is not null unless a caller or deserializer assigns null.
        /// </summary>
        public List<DateTime> ActivityDates { get; set; } = new List<DateTime>();
        public DateTime StartDate { get; set; }
        public int MaxLearningDuration { get; set; }
        public DateTime MaxLearningDurationDate { get; set; }
        public Error Error { get; set; }
    }
}
