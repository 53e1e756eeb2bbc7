/*
 * Carries learning-activity records in two shapes that share one base: an insert form keyed by
 * LOId and an update form keyed by ActivityId. Each form is filled entirely through its
 * constructor. Also holds a login payload with alternate sign-in identifiers and a parent-to-kid
 * link.
 */
using System;

namespace Evvotix.DTO.Refit
{
    public class LMS_LOActivity
    {
        public string UserId { get; set; }
        public int LessonId { get; set; }
        public int Code { get; set; }


        public double Progress { get; set; }

        public double StudentPoints { get; set; }

        public int LearningDuration { get; set; }

    }


    public class LMS_LOActivityInsert : LMS_LOActivity
    {
        /// <summary>
        /// The progress parameter is an int widened into the double Progress, so an insert records
        /// only whole values such as 75, while the update constructor accepts fractional progress
        /// such as 62.5.
        /// </summary>
        public LMS_LOActivityInsert(string userId, int lodId, int lessonId, int code, int progress, double studentPoints, int learningDuration)
        {
            UserId = userId;
            LOId = lodId;
            LessonId = lessonId;
            Code = code;
            Progress = progress;
            StudentPoints = studentPoints;
            LearningDuration = learningDuration;
        }

        public int LOId { get; set; }

    }


    public class LMS_LOActivityUpdate : LMS_LOActivity
    {
        public LMS_LOActivityUpdate(string userId,int activityId, int lessonId, int code, double progress, double studentPoints, int learningDuration)
        {
            UserId = userId;
            ActivityId = activityId;
            LessonId = lessonId;
            Code = code;
            Progress = progress;
            StudentPoints = studentPoints;
            LearningDuration = learningDuration;
        }

        public int ActivityId { get; set; }
    }



    public class LMS_LoginUser
    {
        public string Email { get; set; } 

        public string MobileNumber { get; set; }

        public string PasswordHash { get; set; }
        //Authentication
        public string GoogleId { get; set; }

        public string OfficeId { get; set; }

        public string FacebookId { get; set; }
    }

    /// <summary>
    /// Pairs a parent identifier with a kid identifier; both are plain strings with no checks.
    /// </summary>
    public class LMS_ParentKidInvitation
    {
        public string ParentId { get; set; }
        public string KidId { get; set; }
    }

}
