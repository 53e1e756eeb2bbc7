/*
 * Request and response shapes for an assignment activity. CreateAssignmentActivityDTO is sent to
 * create one, and AssignmentActivityDTO wraps the returned Studentactivity together with a
 * GlobalError.
 */
using Evvotix.Models;
using System;

namespace Evvotix.DTO
{
    public class CreateAssignmentActivityDTO
    {
        public string AssTitle { get; set; }
        public string AssDescription { get; set; }
        public string TeacheId { get; set; }
        public string SendTo { get; set; }
        /// <summary>
        /// Both dates default to the local date when the object is built, formatted as two-digit
        /// month and day followed by a four-digit year. A request that never sets them therefore
        /// starts and ends on the same day.
        /// </summary>
        public string StartDate { get; set; } = DateTime.Now.ToString("MM/dd/yyyy");
        public string EndDate { get; set; } = DateTime.Now.ToString("MM/dd/yyyy");
        public string Attachement { get; set; } = string.Empty;
        public string AttachmentType { get; set; } = string.Empty;

    }
    public class AssignmentActivityDTO
    {
        public Studentactivity StudentActivity { get; set; }
        public GlobalError Error { get; set; }
    }
    public class Studentactivity
    {
        public int ActivityId { get; set; }
        public string Owner { get; set; }
        public string ActivityType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int LOId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int QuizOrHomeworkId { get; set; }
        public int ActivityTypeId { get; set; }
        public object[] LMSClassStudentActivities { get; set; }
    }
}
