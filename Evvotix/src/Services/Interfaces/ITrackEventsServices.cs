using System;

namespace Evvotix.Services.Interfaces
{
    /// <summary>
    /// Each method records one analytics event and returns nothing to the caller.
    /// </summary>
    public interface ITrackEventsServices
    {
        #region Track Events

        //Record the number of registered students studying in each year
        //Year = Grade Levels
        void TrackRegisteredStudentStudyingYear(int _year);

        //Number of registered users for each type of profile
        void TrackRegisteredProfileType(int _userRole);

        ////Teacher Events:
        //Record the number of classes created with the class name, subject ID and teacher ID
        void TrackTeacherCreatClass(string className, string subjectId, string teacherId);

        //Student Events:
        ///Record the age of the student after registration
        void TrackStudentStudentAge();
        /// <summary>
        /// Governorate, age and gender are passed as plain integers, like the governorate and
        /// gender fields sent at registration.
        /// </summary>
        void TrackUserGovernorate(int governorate);
        void TrackUserAge(int age);
        void TrackUserGender(int gender);

        //Record the assignment created for the teacher along with the user ID of the teacher
        void TrackTeacherCreatAssignment(string teacherId);

        //Record the test created for the teacher along with the subject ID and the associated teacher ID
        void TrackTeacherCreatQuiz(string teacherId, string subjectId, string subjectName, string lessaonId, string lessonName);
        /// <summary>
        /// Unlike TrackTeacherCreatQuiz, this also carries the student ID and the quiz ID.
        /// </summary>
        void TrackCreatedQuizByTeacher(string StudentId, string QuizId, string SubjectId, string SubjectName, string lessaonId, string lessonName);

        //monitor the student's behavior through learning objectives
        void TrackStudentLO(string LOName, string LOID, string Type);

        //Parent Events:
        //Number of invitations to add a student by the parent and number of acceptances to join the student
        void TrackParentInviteStudent(string ParentId, string StudentId, string StudentRole);

        //Recording the number of students who accepted to join the class declared by the teacher
        void TrackStudentJoinClass();

        #endregion
    }
}
