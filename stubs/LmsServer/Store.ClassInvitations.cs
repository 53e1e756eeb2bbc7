// Replacement server for the app's ASMX web service: a class join request answered among the
// teacher's invitations. Real work: accepting adds the student to the class.
using System.Linq;

namespace LmsServer
{
    public partial class LmsStore
    {
        partial void JoinClass(string studentId, string classId, ref bool joined)
        {
            if (!int.TryParse(classId, out int id) || FindClass(id) == null)
                return;
            var request = ClassJoinRequests.LastOrDefault(j => j.ClassId == id && j.StudentId == studentId && j.Status == 1);
            if (request != null)
                joined = AnswerClassJoinRequest(request.RequestId, true);
            else
            {
                AddClassMember(id, studentId);
                joined = true;
            }
        }

        partial void NameClass(string classId, ref string name)
        {
            if (int.TryParse(classId, out int id) && FindClass(id) != null)
                name = FindClass(id).ClassName;
        }
    }
}
