/*
 * Wraps the LMS teacher endpoints: a teacher's subjects and classes, a subject's plan, class and
 * student activity, a student's subject progress, editing the teacher's subject set, and creating,
 * editing and deactivating classes. Public methods call helpers (GetStudentProgress is public too)
 * that create a CancellationTokenSource and send the request through authApi at user-initiated
 * priority via RemoteRequestAsync. Each helper records the task Id with that source in
 * runningTasks. The public method deserializes a success response into its DTO and otherwise
 * returns a new empty one. Several calls read the teacher id from _settingsService.UserIdSetting,
 * so they depend on that setting being filled before they run. Only the progress report logs
 * failures, through _cloudLogService.
 */
namespace Evvotix.Services.Data.Teacher
{
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Acr.UserDialogs;
    using Fusillade;
    using Evvotix.Constant;
    using Evvotix.DTO;
    using Evvotix.DTO.Teacher;
    using Evvotix.Models;
    using Evvotix.Services.Interfaces;
    using Evvotix.Services.Interfaces.LogService;
    using Evvotix.Services.Interfaces.Teacher;
    using Evvotix.Services.RefitAPI;
    using Xamarin.Essentials.Interfaces;

    public class TeacherServices : BaseService, ITeacherServices
    {
        /// <summary>
        /// Client for the teacher endpoints, rooted at ApiConstants.BaseLMS, used by every helper
        /// in this class.
        /// </summary>
        private readonly IApiService<ITeacherAPI> authApi =
            new ApiService<ITeacherAPI>(ApiConstants.BaseLMS);

        /// <summary>
        /// Error sink used only by GetStudentSubjectProgressReport, to report a non-200 response
        /// with its status, body and the ids involved.
        /// </summary>
        protected readonly ICloudLogService _cloudLogService;

        public TeacherServices(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService, ICloudLogService cloudLogService)
            : base(connectivity, userDialogs, settingsService)
        {
            _cloudLogService = cloudLogService;
        }

        #region Get

        /// <summary>
        /// Reads the teacher id from settings at call time, so a change of signed-in user takes
        /// effect on the next call. The body of the teacher subject endpoint is deserialized as a
        /// plain List of SubjectDTO, and a failure returns an empty list rather than null.
        /// </summary>
        public async Task<List<SubjectDTO>> GetSubjectsList(CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            List<SubjectDTO> ModelReturn = new List<SubjectDTO>();
            string TeacherId = this._settingsService.UserIdSetting;

            var response = await GetSubjectsListData(TeacherId, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<List<SubjectDTO>>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Sends the same request as GetSubjectsList through GetSubjectsListData, but deserializes
        /// the body as a SubjectListDTO instead of a bare list.
        /// </summary>
        public async Task<SubjectListDTO> GetSubjectsListAlternative(CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            SubjectListDTO ModelReturn = new SubjectListDTO();
            string TeacherId = this._settingsService.UserIdSetting;

            var response = await GetSubjectsListData(TeacherId, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<SubjectListDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Same request, same result type and same empty-DTO fallback as
        /// GetSubjectsListAlternative.
        /// </summary>
        public async Task<SubjectListDTO> GetTeacherSubjectsList(CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            SubjectListDTO ModelReturn = new SubjectListDTO();
            string TeacherId = this._settingsService.UserIdSetting;

            var response = await GetSubjectsListData(TeacherId, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<SubjectListDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// The teacher id comes from settings, not from a parameter. A failure returns a new empty
        /// TeacherClassDTO.
        /// </summary>
        public async Task<TeacherClassDTO> GetTeacherClassesList(CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            TeacherClassDTO ModelReturn = new TeacherClassDTO();

            var response = await GetTeacherClassesListData(_settingsService.UserIdSetting, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<TeacherClassDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Narrows the teacher's classes to one subject: the teacher id comes from settings and
        /// SubjectId from the caller. The result shares TeacherClassDTO with GetTeacherClassesList.
        /// </summary>
        public async Task<TeacherClassDTO> GetTeacherSubjectClassesList(string SubjectId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            TeacherClassDTO ModelReturn = new TeacherClassDTO();

            var response = await GetTeacherSubjectClassesListData(_settingsService.UserIdSetting,SubjectId, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<TeacherClassDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// The plan lookup needs only the subject id and sends no teacher id.
        /// </summary>
        public async Task<TeacherPlanTableDTO> GetTeacherPlanTable(string SubjectId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            TeacherPlanTableDTO ModelReturn = new TeacherPlanTableDTO();
            var response = await GetTeacherPlanTableData(SubjectId, cts.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<TeacherPlanTableDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Helper for GetTeacherPlanTable. The source's token goes into the request and the source
        /// is kept in runningTasks under the task's Id.
        /// </summary>
        private async Task<HttpResponseMessage> GetTeacherPlanTableData(string SubjectId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetSubjectPlan(SubjectId, cts.Token));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// Activity of one student within one class. It shares ClassStudentActivityDTO with
        /// GetTeacherClassActivity, so both feed the same model.
        /// </summary>
        public async Task<ClassStudentActivityDTO> GetStudentClassActivity(string StudentId, int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            ClassStudentActivityDTO ModelReturn = new ClassStudentActivityDTO();

            var response = await GetStudentClassActivityData(StudentId, ClassId, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<ClassStudentActivityDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Class-wide activity keyed only by ClassId, deserialized into the same
        /// ClassStudentActivityDTO as the per-student call.
        /// </summary>
        public async Task<ClassStudentActivityDTO> GetTeacherClassActivity(int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            ClassStudentActivityDTO ModelReturn = new ClassStudentActivityDTO();

            var response = await GetTeacherClassActivityData(ClassId, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<ClassStudentActivityDTO>(response);
            }
            return ModelReturn;
        }

        /// <summary>
        /// Gets one student's progress in one subject through the public GetStudentProgress. Unlike
        /// the other methods, it also writes a cloud log entry when the response isn't a plain 200.
        /// </summary>
        public async Task<SubjectProgressDTO> GetStudentSubjectProgressReport(string UserId, string SubjectId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            SubjectProgressDTO ModelReturn = new SubjectProgressDTO();

            var response = await GetStudentProgress(UserId, SubjectId, cts.Token);
            // Any 2xx status fills the DTO here.
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<SubjectProgressDTO>(response);
            }

            // Logs whenever the status is not exactly 200. For example, a 204 is deserialized
            // above and also logged here, while a 500 is logged and the caller gets the empty DTO.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                // The exception is built, not thrown; it only labels the log entry.
                System.Exception _exception = new System.Exception("Teacher Failed to View StudentProgress");
                Dictionary<string, string> data = new Dictionary<string, string>();
                // The body is read as text for the log entry, whether or not it was already
                // deserialized above.
                string responseContent = await response.Content.ReadAsStringAsync();

                data.Add("Response statusCode", response.StatusCode.ToString());
                data.Add("Response string", responseContent);
                // Adds the signed-in teacher's id and name from settings, next to the student and
                // subject requested, so the entry shows who asked for which report. All six keys
                // differ, so Dictionary.Add does not throw.
                data.Add("User Id : ", _settingsService.UserIdSetting);
                data.Add("User Name : ", _settingsService.UserNameSetting);
                data.Add("StudentId: ", UserId);
                data.Add("SubjectId: ", SubjectId);

                _cloudLogService.LogError(_exception, data);
            }

            return ModelReturn;
        }

        #endregion Get

        #region Teacher Setting

        /// <summary>
        /// Sends both the added and deleted subject strings in one request for the teacher in
        /// settings. A failure returns a new empty BaseDTO.
        /// </summary>
        public async Task<BaseDTO> EditTeacherSubjects(string addedSubjects, string deletedSubjects, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            BaseDTO ModelReturn = new BaseDTO();

            var response = await EditTeacher_Subjects(_settingsService.UserIdSetting, addedSubjects, deletedSubjects, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<BaseDTO>(response);
            }

            return ModelReturn;
        }

        #endregion

        #region Teacher Class

        /// <summary>
        /// Unlike the list calls, the teacher id is a parameter here rather than read from
        /// settings. A success returns the server's TeacherClassDTO for the new class.
        /// </summary>
        public async Task<TeacherClassDTO> TeacherInsertClass(string TeacherId, string ClassName, string SubjectId, string Description, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            TeacherClassDTO ModelReturn = new TeacherClassDTO();

            var response = await TeacherInsertClassService(TeacherId, ClassName, SubjectId, Description, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<TeacherClassDTO>(response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// Edits a class by ClassId. No teacher id is sent, and the result is the server's Error
        /// object or a new empty one.
        /// </summary>
        public async Task<Error> TeacherEditClass(int ClassId, string ClassName, string SubjectId, string Description, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Error ModelReturn = new Error();

            var response = await TeacherEditClassService(ClassId, ClassName, SubjectId, Description, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<Error>(response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// Sends the teacher's and the class's names along with both ids. The result is an Error,
        /// as for editing.
        /// </summary>
        public async Task<Error> TeacherDeactivateClass(int ClassId, string TeacherId, string TeacherName, string ClassName,CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            Error ModelReturn = new Error();

            var response = await TeacherDeactivateClassService(ClassId, TeacherId, TeacherName, ClassName, cts.Token);

            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await this.SerializeObjectAsync<Error>(response);
            }

            return ModelReturn;
        }

        #endregion

        #region Teacher Class LMS

        /// <summary>
        /// Helper for GetTeacherClassesList. It gets the teacher id already read from settings by
        /// the caller.
        /// </summary>
        private async Task<HttpResponseMessage> GetTeacherClassesListData(string TeacherId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherClass(TeacherId, cts.Token));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// Helper for GetTeacherSubjectClassesList, sending both the teacher and subject ids.
        /// </summary>
        private async Task<HttpResponseMessage> GetTeacherSubjectClassesListData(string TeacherId, string SubjectId ,CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherSubjectClass(TeacherId, SubjectId, cts.Token));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// Shared by GetSubjectsList, GetSubjectsListAlternative and GetTeacherSubjectsList. Each
        /// of these gets the same response and only the deserialization differs.
        /// </summary>
        private async Task<HttpResponseMessage> GetSubjectsListData(string TeacherId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherSubject(TeacherId, cts.Token));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// The teacher id comes from EditTeacherSubjects, which reads it from settings. The source
        /// is recorded in runningTasks like the other helpers.
        /// </summary>
        private async Task<HttpResponseMessage> EditTeacher_Subjects(string teacherId, string addedSubjects, string deletedSubjects, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_EditTeacherSubject(teacherId, addedSubjects, deletedSubjects));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// Helper for GetStudentClassActivity. The student id and class id go to the endpoint
        /// unchanged.
        /// </summary>
        private async Task<HttpResponseMessage> GetStudentClassActivityData(string StudentId, int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetStudentClassActivity(StudentId, ClassId, cts.Token));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// Helper for GetTeacherClassActivity. It sends only the class id.
        /// </summary>
        private async Task<HttpResponseMessage> GetTeacherClassActivityData(int ClassId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherClassActivity(ClassId, cts.Token));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// Packs the fields into one LMSInsertTeacherClass body instead of separate arguments.
        /// </summary>
        private async Task<HttpResponseMessage> TeacherInsertClassService(string TeacherId, string ClassName, string SubjectId, string Description, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            LMSInsertTeacherClass LMS_InsertTeacherClass = new LMSInsertTeacherClass()
            {
                TeacherId = TeacherId,
                ClassName = ClassName,
                Description = Description,
                SubjectId = SubjectId
            };

            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_TeacherClassInsert(LMS_InsertTeacherClass));
            runningTasks.Add(response.Id, cts);
            return await response;
        }
        /// <summary>
        /// The body's CLassId takes ClassId. No teacher id is part of this body, so the edit is
        /// identified by class alone.
        /// </summary>
        private async Task<HttpResponseMessage> TeacherEditClassService(int ClassId, string ClassName, string SubjectId, string Description, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            LMSEditTeacherClass LMS_EditTeacherClass = new LMSEditTeacherClass()
            {
                CLassId = ClassId,
                ClassName = ClassName,
                Description = Description,
                SubjectId = SubjectId
            };

            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_TeacherClasstEdit(LMS_EditTeacherClass));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// The deactivation body carries the ids and both names, as received from
        /// TeacherDeactivateClass.
        /// </summary>
        private async Task<HttpResponseMessage> TeacherDeactivateClassService(int ClassId, string TeacherId, string TeacherName, string ClassName, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            LMSRemoveTeacherClass LMS_RemoveTeacherClass = new LMSRemoveTeacherClass()
            {
                CLassId = ClassId,
                TeacherId = TeacherId,
                TeacherName = TeacherName,
                ClassName = ClassName
            };

            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_TeacherClasstDeactivate(LMS_RemoveTeacherClass));
            runningTasks.Add(response.Id, cts);
            return await response;
        }

        /// <summary>
        /// Returns the raw response rather than a DTO, which lets GetStudentSubjectProgressReport
        /// read the status and body for logging. Its task is registered in runningTasks like the
        /// private helpers.
        /// </summary>
        public async Task<HttpResponseMessage> GetStudentProgress(string UserId, string SubjectId, CancellationToken cancellationToken)
        {
            CancellationTokenSource cts = new CancellationTokenSource();            
            var response = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetStudentOneSubjectProgressReport(UserId, SubjectId, cts.Token));
            runningTasks.Add(response.Id, cts);
            return await response;
        }
        #endregion
    }
}
