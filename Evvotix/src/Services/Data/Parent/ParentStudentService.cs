/*
 * Wraps the parent-side LMS calls of IParentMainApi for a parent's children. Every method builds
 * one call on the shared API wrapper at user-initiated priority, passes it to the base class's
 * SendAsync, and hands the response to ReadAsync to turn it into the stated type. The form-based
 * registration and the invitation take the parent id from the settings service, so a signed-in
 * user must be stored before they run. No state is kept between calls apart from the wrapper
 * itself.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.RefitAPI;
using Evvotix.ViewModels;
using Evvotix.ViewModels.Parent;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Parent
{
    /// <summary>
    /// A parent's children: their profile and teachers, registering a kid account, finding and
    /// inviting a student, unlinking a child, and messages to Evvotix.
    /// </summary>
    public class ParentStudentService : BaseService, IParentStudentService
    {
        /// <summary>
        /// One wrapper serves every method, built against ApiConstants.BaseLMS. Each call asks it
        /// for GetApi(Priority.UserInitiated), so every request is queued at Fusillade's
        /// user-initiated priority.
        /// </summary>
        private IApiService<IParentMainApi> authApi = new ApiService<IParentMainApi>(ApiConstants.BaseLMS);

        public ParentStudentService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService)
            : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// The child's subjects (with progress), teachers and classes for the grade and term.
        /// </summary>
        public async Task<ChildProfileDTO> GetChildProfileData(string studentId, int grade, int term)
        {
            // The grade and term are passed through unchanged to the home-data action, and its
            // reply is read as the child's profile.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetStudentHomeData(studentId, grade, term));
            return await ReadAsync<ChildProfileDTO>(response);
        }

        /// <summary>
        /// Reads one teacher as the given student and grade see them. The reply is read into a view
        /// model type rather than a DTO.
        /// </summary>
        public async Task<TeacherProfileViewModel> GetTeacherData(string studentId, string teacherId, int grade)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetStudentTeacherData(studentId, teacherId, grade));
            return await ReadAsync<TeacherProfileViewModel>(response);
        }

        /// <summary>
        /// Posts the kid form; ParentId is the form's, or the signed-in parent when it has none.
        /// </summary>
        public async Task<UserDTO> REGISTERRELATIVESTUDENT(KidRegisterViewModel model, CancellationToken cancellationToken)
        {
            // Only these five fields of the view model are copied into the posted form.
            // StudingYear, YOB and Gender pass through without any check here.
            var form = new LMS_ParentKidRegisterDTO
            {
                ParentId = string.IsNullOrEmpty(model.ParentId) ? _settingsService.UserIdSetting : model.ParentId,
                FullName = model.FullName,
                StudingYear = model.StudingYear,
                YOB = model.YOB,
                Gender = model.Gender
            };
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ParentKidRegister(form));
            return await ReadAsync<UserDTO>(response);
        }

        /// <summary>
        /// Calls the same action as the form overload, but with the fields as separate arguments.
        /// There is no fallback here: parentId is sent exactly as given, even when it is empty.
        /// </summary>
        public async Task<UserDTO> REGISTERRELATIVESTUDENT(string parentId, string fullName, int studingYear, int YOB, int gender, CancellationToken cancellationToken)
        {
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ParentKidRegister(parentId, fullName, studingYear, YOB, gender));
            return await ReadAsync<UserDTO>(response);
        }

        /// <summary>
        /// Invites the kid on behalf of the signed-in parent.
        /// </summary>
        public async Task<StudentProfileDTO> INVITERELATIVESTUDENT(string KidId, CancellationToken cancellationToken)
        {
            // The parent id always comes from UserIdSetting. It is never taken from an argument.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ParentKidInvitation(_settingsService.UserIdSetting, KidId));
            return await ReadAsync<StudentProfileDTO>(response);
        }

        public async Task<UserDTO> SEARCHUSERKID(string EmailOrMobile, CancellationToken cancellationToken)
        {
            // EmailOrMobile is sent as the single search key, and the match comes back as a
            // UserDTO.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_SearchUser(EmailOrMobile));
            return await ReadAsync<UserDTO>(response);
        }

        public async Task<Error> RemoveStudent(string ParentId, string StudentId, int StudentRole, CancellationToken cancellationToken)
        {
            // The student's role is sent along with both ids. Only the server's Error object comes
            // back, not any data.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_ParentKidDelete(ParentId, StudentId, StudentRole));
            return await ReadAsync<Error>(response);
        }

        public async Task<Error> AskEvvoTix(string UserId, string Title, int Grade, string Subject, string Message, string StudentName, CancellationToken cancellationToken)
        {
            // Sends the title, grade, subject, message and student name in one call. As with
            // RemoveStudent, only an Error result is returned.
            var response = await SendAsync(authApi.GetApi(Priority.UserInitiated).LMS_SelahContact(UserId, Title, Grade, Subject, Message, StudentName));
            return await ReadAsync<Error>(response);
        }

        #region Services
        #endregion
    }
}
