/*
 * Sends analytics events about profiles, demographics and teacher, student and parent actions to
 * an IFirebaseAnalyticsService. Each Track method builds an event name from its arguments,
 * together with either a parameter dictionary or extra strings, and hands them to SendEvent. Every
 * send is guarded by a null check on the tracker, so with no tracker set the methods send nothing.
 * The parameterless constructor takes the tracker from Xamarin.Forms DependencyService, and the
 * other constructor takes it from the caller.
 */
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Events;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Evvotix.Services.Data
{
    public class TrackEventsServices : ITrackEventsServices
    {
        #region private
        readonly IFirebaseAnalyticsService _eventTracker;
        string EventMode = "";
        #endregion
        public TrackEventsServices()
        {
            // Resolved from the platform registration at construction time; the null checks in
            // each method cover a missing tracker.
            _eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();
        }
        //Add DI to the common logic
        public TrackEventsServices(IFirebaseAnalyticsService eventTracker)
        {
            // Lets callers supply the tracker directly; passing null makes every method send
            // nothing.
            _eventTracker = eventTracker;
        }

        #region USerProfileTracking
        /// <summary>
        /// this method 
        /// = 0 Profile Is Undefined 
        //// = 1 Student 
        //// = 2 Parent 
        //// = 3 Teacher 
        /// </summary>
        public void TrackRegisteredProfileType(int _userRole)
        {
            if (_eventTracker != null)
            {
                // Only Parent and Teacher send an event, and any other role value sends nothing.
                // The format string has no placeholder, so the event name is the literal "Parents"
                // and the role number is not included.
                if (_userRole == Models.UserRole.Parent)
                {
                    _eventTracker.SendEvent(string.Format("Parents"
                        , _userRole.ToString()));
                }

            }
            if (_eventTracker != null)
            {
                if (_userRole == Models.UserRole.Teacher)
                {
                    _eventTracker.SendEvent(string.Format("Teachers", _userRole.ToString()));
                }
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }

        public void TrackRegisteredStudentStudyingYear(int _year)
        {
            string year = _year.ToString();
            // For year 3 these give "Year_3" and "Year_3_Student". The string.Format calls below
            // leave them unchanged because they hold no placeholder.
            string commonEventName = $"Year_{year}";
            string eventName = $"Year_{year}_Student";

            if (_eventTracker != null)
            {
                // Passes the year-specific name, the shared year name and the bare year to the
                // three-string SendEvent overload.
                _eventTracker.SendEvent(string.Format(eventName,year),
                    string.Format(commonEventName,year), year);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        #endregion

        #region classes 
        public void TrackTeacherCreatClass(string className,string subjectId , string teacherId)
        {
            // Action is always "Create". The keys are fixed literals, so the initializer cannot
            // hit a duplicate key.
            var param = new Dictionary<string, string>
                {
                    { "ClassName", className },
                    { "SubjectId", subjectId },
                    { "TeacherId", teacherId },
                    { "Action", "Create" }
                };
            if (_eventTracker != null)
            {
                _eventTracker.SendEvent("teacher_class", param);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        #endregion

        public void TrackStudentStudentAge()
        {
        }
        public void TrackUserAge(int age)
        {
            var _age = age.ToString();
            if (_eventTracker != null)
            {
                // Age 15 sends "Age_15", "Age_15" and "15".
                _eventTracker.SendEvent(string.Format("Age_{0}", _age),
                    string.Format("Age_{0}", _age), _age);
            }

            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        public void TrackUserGender(int gender)
        {
            // Any value other than GenderEnum.Male, including unset ones, is reported as "Female".
            // Male yields the strings "Gener_Male", "Gender_Male" and "Male".
            var getgender = gender == (int)Models.Enums.GenderEnum.Male ? "Male" : "Female";

            if (_eventTracker != null)
            {
                _eventTracker.SendEvent(string.Format("Gener_{0}", getgender),
                    string.Format("Gender_{0}", getgender), getgender);
            }

            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        public void TrackUserGovernorate(int governorate)
        {
            var _governorate = governorate.ToString();
            if (_eventTracker != null)
            {

                // Governorate 5 sends "Governorate_5" twice and then "5"; the raw number is sent,
                // not a name.
                _eventTracker.SendEvent(string.Format("Governorate_{0}", _governorate),
                    string.Format("Governorate_{0}", _governorate), _governorate);
            }

            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        public void TrackTeacherCreatAssignment(string teacherId)
        {
            var param = new Dictionary<string, string>
                {
                    { "TeacherId", teacherId },
                    { "Action", "Create" }
                };
            if (_eventTracker != null)
            {
                // Only the teacher id and a fixed Create action go with this event.
                _eventTracker.SendEvent("create_assignment", param);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }

        public void TrackTeacherCreatQuiz(string teacherId , string subjectId , string subjectName,
                                                  string lessaonId,string lessonName)
        {
            var param = new Dictionary<string, string>
                {
                    { "TeacherId", teacherId },
                    { "SubjectId", subjectId },
                    { "SubjectName", subjectName },
                    { "LessonId", lessaonId },
                    { "LessonName", lessonName },
                    { "Action", "Create" }
                };
            if (_eventTracker != null)
            {
                // Event "create_quiz" carries the teacher id plus the subject and lesson ids and
                // names, with a fixed Create action.
                _eventTracker.SendEvent("create_quiz", param);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        public void TrackCreatedQuizByTeacher(string StudentId, string QuizId , string SubjectId , string SubjectName,
                                                  string lessaonId,string lessonName)
        {
            // Carries StudentId and QuizId under the event name "CreateQuiz" with Action
            // "AnswerQuiz".
            var param = new Dictionary<string, string>
                {
                    { "StudentId", StudentId },
                    { "QuizId", QuizId },
                    { "SubjectId", SubjectId },
                    { "SubjectName", SubjectName },
                    { "LessonId", lessaonId },
                    { "LessonName", lessonName },
                    { "Action", "AnswerQuiz" }
                };
            if (_eventTracker != null)
            {
                _eventTracker.SendEvent("CreateQuiz", param);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        public void TrackStudentLO(string LOName , string LOID , string Type)
        {
            

            // Type is passed through unchanged, so the event shows whatever label the caller
            // gives.
            var param = new Dictionary<string, string>
                {
                    { "LOName", LOName },
                    { "LOID", LOID },
                    { "Type", Type }
                };
            if (_eventTracker != null)
            {
                _eventTracker.SendEvent("LOTracking", param);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }

        public void TrackParentInviteStudent (string ParentId ,string StudentId , string StudentRole)
        {
            // Event "parent_student" pairs the parent id with the student id and role strings.
            var param = new Dictionary<string, string>
                {
                    { "ParentId", ParentId },
                    { "StudentId", StudentId },
                    { "StudentRole", StudentRole }

                };
            if (_eventTracker != null)
            {
                _eventTracker.SendEvent("parent_student", param);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
        public void TrackStudentJoinClass()
        {
            // No details are attached, so the event name alone marks the join.
            var param = new Dictionary<string, string>();
            if (_eventTracker != null)
            {
                _eventTracker.SendEvent("class_join", param);
            }
            if (AppsFlyersServiceManager.Current != null)
            {
            }
        }
    }
}
