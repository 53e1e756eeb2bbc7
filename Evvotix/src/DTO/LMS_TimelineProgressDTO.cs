/*
 * Pairs a list of timeline Activity entries with an Error; each entry names its LO, lesson, unit
 * and subject, an icon, and an integer learning duration.
 */
using System;
using System.Collections.Generic;
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LMS_TimelineProgressDTO
    {
        public List<Activity> Activities { get; set; }
        public Error Error { get; set; }
    }

    public class Activity
    {
    
        public string LOName { get; set; }
     
        public string LessonName { get; set; }
      
        public string UnitName { get; set; }
  
        public string SubjectName { get; set; }

        /// <summary>
        /// The date and time are held both as separate strings and as one DateTime; nothing in this
        /// class keeps the two forms in step.
        /// </summary>
        public string ActivityDate { get; set; }

        public string ActivityTime { get; set; }
   
        public DateTime ActivityDateTime { get; set; }
   
        public string ActivityIcon { get; set; }

        public int LearningDuration { get; set; }
    }
}
