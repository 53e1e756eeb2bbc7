/*
 * Models a parent-kid registration reply as nested objects: a list of StudentDTO entries plus an
 * Err, where each student holds a StudentProfileDTO and a list of StudentSubjectDTO rows. Both
 * constructors create their lists, so a new object starts with empty lists rather than null.
 */
using System.Collections.Generic;

namespace Evvotix.DTO
{
    public class ParentKidRegistrationDTO
    {
        public ParentKidRegistrationDTO()
        {
            students = new List<StudentDTO>();
        }

        public System.Collections.Generic.List<StudentDTO> students { get; set; }

        public Err err { get; set; }
    }

    public class StudentDTO
    {
        public StudentDTO()
        {
            StudentSubjects = new List<StudentSubjectDTO>();
        }

        public StudentProfileDTO studentProfile { get; set; }

        public List<StudentSubjectDTO> StudentSubjects { get; set; }
    }

    public class StudentProfileDTO
    {
        /// <summary>
        /// errorCode has no initializer and starts at 0, unlike Err.error_code.
        /// </summary>
        public int errorCode { get; set; }

        public string errorMessage { get; set; }

        public UserProfileDTO userProfile { get; set; }
    }
    public class StudentSubjectDTO
    {
        public string subject_id { get; set; }

        public string subject_name { get; set; }

        public string coverImage { get; set; }

        /// <summary>
        /// term and the five count fields are plain integers; subscribed is a separate flag per
        /// subject.
        /// </summary>
        public int term { get; set; }

        public int clipno { get; set; }

        public int examno { get; set; }

        public int qano { get; set; }

        public int unitno { get; set; }

        public int lessonno { get; set; }

        public bool subscribed { get; set; }
    }

    public class Err
    {
        /// <summary>
        /// error_code starts at -1, so an Err that is never filled in reads -1 rather than 0.
        /// </summary>
        public int error_code { get; set; } = -1;

        public string error_message { get; set; }
    }
}
