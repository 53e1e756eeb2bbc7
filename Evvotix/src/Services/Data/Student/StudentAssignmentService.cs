/*
 * Fetches a student's assignment details from the LMS service and posts a student's reply to it.
 * Both public methods take the student id from _settingsService.UserIdSetting and call a private
 * helper that returns the raw HttpResponseMessage. They deserialize the body only on a success
 * status; otherwise they return a newly constructed, empty object. The fetch goes through the
 * Refit API wrapper and the base-class RemoteRequestAsync, while the reply is a hand-built form
 * post on a new HttpClient.
 */
using Acr.UserDialogs;
using Fusillade;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class StudentAssignmentService : BaseService , IStudentAssignmentService
    {
        /// <summary>
        /// Refit-backed client rooted at ApiConstants.BaseLMS; GetApi(Priority.UserInitiated) is
        /// called for each request rather than the result being kept.
        /// </summary>
        IApiService<IStudentAssignmentAPI> authApi = new ApiService<IStudentAssignmentAPI>(ApiConstants.BaseLMS);

        public StudentAssignmentService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {
        }

        /// <summary>
        /// The request runs under a token source created here, not the cancellationToken argument.
        /// A non-success status returns an empty DTO rather than null or an exception.
        /// </summary>
        public async Task<StudentAssignmentDetailsDTO> GetStudentAssignment(int AssignmentId, int ActivityId, CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();
            StudentAssignmentDetailsDTO ModelReturn = new StudentAssignmentDetailsDTO();

            var api = await GetStudentAssignmentData(_settingsService.UserIdSetting, AssignmentId, ActivityId, tokenSource.Token);

            if (api.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<StudentAssignmentDetailsDTO>(api);
            }

            return ModelReturn;
        }

        async Task<HttpResponseMessage> GetStudentAssignmentData(string StudentId,int AssignmentId,int ActivityId , CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();
          
            // The task is created before it is awaited, so its Id exists to key the token source
            // registered below.
            var ModelReturn = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetStudentClassAssignmentDetails(StudentId, AssignmentId, ActivityId ,tokenSource.Token), 3);

            // Keeps this request's token source reachable through runningTasks by the task's Id.
            runningTasks.Add(ModelReturn.Id, tokenSource);
            return await ModelReturn;
        }

        /// <summary>
        /// The StudentId argument is not sent; the posted id comes from settings. A non-success
        /// status, including the ServiceUnavailable the helper sets after an exception, yields a
        /// new empty GlobalError.
        /// </summary>
        public async Task<GlobalError> StudentAssignmentReply(int StudentActivityId, string StudentId, string Comment, string Attachement, string AttachmentType, CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();
            GlobalError ModelReturn = new GlobalError();
            var api = await StudentAssignmentReplyData(StudentActivityId, _settingsService.UserIdSetting, Comment , Attachement,AttachmentType,  tokenSource.Token);
         
            if (api.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<GlobalError>(api.Content);
            }
            return ModelReturn;
        }

        async Task<HttpResponseMessage> StudentAssignmentReplyData(int StudentActivityId,string StudentId , string Comment , string Attachement,string AttachmentType ,CancellationToken cancellationToken)
        {
            var tokenSource = new CancellationTokenSource();
            var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "YOUR_API_KEY");
           
            HttpResponseMessage response = new HttpResponseMessage();
            // Every field is sent as a string; for example, StudentActivityId 42 becomes "42".
            var keyValues = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("StudentActivityId", StudentActivityId.ToString()),
                new KeyValuePair<string, string>("StudentId", StudentId),
                new KeyValuePair<string, string>("Comment", Comment),
                new KeyValuePair<string, string>("Attachement", Attachement),
                new KeyValuePair<string, string>("AttachmentType", AttachmentType)
            };

            var url = ApiConstants.BaseLMS + "/LMS.asmx/LMS_StudentAssignmentReply";
            // Each key and value is URL-encoded and the pairs are joined with &, giving a body
            // like StudentActivityId=42&StudentId=7&Comment=Hello+there&...; a null value becomes
            // empty, leaving Comment=.
            var formData = string.Join("&", keyValues.Select(i => WebUtility.UrlEncode(i.Key) + "=" + WebUtility.UrlEncode(i.Value)));
            // A null encoding makes StringContent use UTF-8 under the form media type given here.
            var content = new StringContent(formData, null, "application/x-www-form-urlencoded");
            // A failed post is not rethrown; the method returns the response created above marked
            // with a non-success status, so callers see it as a failed reply.
            try
            {
                response = await client.PostAsync(url, content);
            }
            catch (Exception)
            {
                response.StatusCode = HttpStatusCode.ServiceUnavailable;
            }

            return response;
        }
    }
}
