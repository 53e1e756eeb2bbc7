/*
 * Refit client for the teacher side of the LMS web service. Each method maps to one LMS.asmx
 * action, every request carries the Accept header from Constants.Header.Key, and each returns the
 * raw HttpResponseMessage for the caller to read. Queries send their parameters in the query
 * string under the names as written, so renaming a parameter changes the key the server receives.
 */
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Evvotix.Constant;
using Evvotix.DTO;

namespace Evvotix.Services.RefitAPI
{
    /// <summary>
    /// Teacher subjects, classes, plans and student reports. The three class changes post a form
    /// built from their model; everything else is a query.
    /// </summary>
    [Headers("Accept: " + Constants.Header.Key)]
    public interface ITeacherAPI
    {
        /// <summary>
        /// Keyed by userId, unlike the TeacherId of the calls below.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherList")]
        Task<HttpResponseMessage> LMS_GetTeacherList(string userId, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetTeacherSubject")]
        Task<HttpResponseMessage> LMS_GetTeacherSubject(string TeacherId, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetTeacherClass")]
        Task<HttpResponseMessage> LMS_GetTeacherClass(string TeacherId, CancellationToken cancellationToken);

        /// <summary>
        /// The query key is spelled TeacheId.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherSubjectClass")]
        Task<HttpResponseMessage> LMS_GetTeacherSubjectClass(string TeacheId, string SubjectId, CancellationToken cancellationToken);

        [Get("/LMS.asmx/LMS_GetSubjectPlan")]
        Task<HttpResponseMessage> LMS_GetSubjectPlan(string SubjectId, CancellationToken cancellationToken);

        /// <summary>
        /// ClassId is an int here, while student and teacher ids are strings throughout.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetStudentClassActivity")]
        Task<HttpResponseMessage> LMS_GetStudentClassActivity(string StudentId, int ClassId, CancellationToken cancellationToken);

        /// <summary>
        /// Takes only the class, so it returns the activity for the whole class rather than for one
        /// student.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetTeacherClassActivity")]
        Task<HttpResponseMessage> LMS_GetTeacherClassActivity(int ClassId, CancellationToken cancellationToken);

        /// <summary>
        /// Narrows the report to a single subject for one user.
        /// </summary>
        [Get("/LMS.asmx/LMS_GetStudentOneSubjectProgressReport")]
        Task<HttpResponseMessage> LMS_GetStudentOneSubjectProgressReport(string UserId, string SubjectId, CancellationToken cancellationToken);

        /// <summary>
        /// AddedSubject and DeletedSubject are subject ids joined with ";".
        /// </summary>
        [Get("/LMS.asmx/LMS_EditTeacherSubject")]
        Task<HttpResponseMessage> LMS_EditTeacherSubject(string TeacherId, string AddedSubject, string DeletedSubject);

        /// <summary>
        /// The class changes post a url-encoded form. Refit turns the model's properties into form
        /// fields, so the DTO's property names become the field names the server reads.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_TeacherClassInsert")]
        Task<HttpResponseMessage> LMS_TeacherClassInsert([Body(BodySerializationMethod.UrlEncoded)] LMSInsertTeacherClass model);

        /// <summary>
        /// Uses the same form encoding as the insert, with its own model type for the edit.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_TeacherClasstEdit")]
        Task<HttpResponseMessage> LMS_TeacherClasstEdit([Body(BodySerializationMethod.UrlEncoded)] LMSEditTeacherClass model);

        /// <summary>
        /// Deactivation also posts a whole model as a form, not just an id in the query.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Post("/LMS.asmx/LMS_TeacherClasstDeactivate")]
        Task<HttpResponseMessage> LMS_TeacherClasstDeactivate([Body(BodySerializationMethod.UrlEncoded)] LMSRemoveTeacherClass model);
    }
}
