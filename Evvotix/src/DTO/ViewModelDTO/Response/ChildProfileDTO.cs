using System.Collections.Generic;
using Evvotix.DTO.ModelDTO;

namespace Evvotix.DTO.ViewModelDTO.Response
{
    /// <summary>
    /// Child profile grouping subjects, teachers and classes in one reply.
    /// </summary>
    public class ChildProfileDTO
    {
        public List<SubjectModeltDTO> SubjectList { get; set; }
        public List<TeacherModelDTO> TeacherList { get; set; }
        public List<ClassModelDTO> ClassList { get; set; }
    }
}
