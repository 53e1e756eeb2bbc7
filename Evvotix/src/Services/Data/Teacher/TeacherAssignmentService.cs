/*
 * Requests a teacher's assignment data from the LMS service and creates new assignments there.
 * Each public method calls a private helper that returns an HttpResponseMessage and, on a success
 * status, deserializes the body with SerializeObjectAsync. Any other status yields a newly
 * constructed, empty DTO rather than null or an exception. Reads go through the Refit interface
 * ITeacherAssignmentApi via RemoteRequestAsync and register their CancellationTokenSource in
 * runningTasks. Creation instead posts a hand-built form body with its own HttpClient. The
 * signed-in user's id comes from _settingsService.UserIdSetting.
 */
using Acr.UserDialogs;
using Fusillade;
using Refit;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Services.RefitAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Teacher
{
    public class TeacherAssignmentService : BaseService, ITeacherAssignmentService
    {

        /// <summary>
        /// Refit-backed client for ITeacherAssignmentApi rooted at ApiConstants.BaseLMS; each read
        /// helper asks it for an instance at Fusillade's UserInitiated priority.
        /// </summary>
        IApiService<ITeacherAssignmentApi> authApi = new ApiService<ITeacherAssignmentApi>(ApiConstants.BaseLMS);

        public TeacherAssignmentService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService) : base(connectivity, userDialogs, settingsService)
        {


        }
        
        /// <summary>
        /// Sends the DTO as given, including its own TeacheId, and sends no SubjectId; a
        /// non-success status returns the empty DTO created below.
        /// </summary>
        public async Task<AssignmentActivityDTO> CreateAssignmentService(CreateAssignmentActivityDTO assignment,CancellationToken cancellationToken)
        {
            AssignmentActivityDTO ModelReturn = new AssignmentActivityDTO();
            
           var response = await CreateAssignment(assignment,cancellationToken);
            if(response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<AssignmentActivityDTO>(response);
            }

            return ModelReturn;
        }
        /// <summary>
        /// Takes the fields one by one, fills TeacheId from UserIdSetting rather than from the
        /// caller, and adds SubjectId to the form.
        /// </summary>
        public async Task<AssignmentActivityDTO> CreateAssignmentService(string AssTitle,string AssDescription, string SendTo, string StartDate, string EndDate, string Attachement, string AttachmentType, string SubjectId,CancellationToken cancellationToken)
        {
            AssignmentActivityDTO ModelReturn = new AssignmentActivityDTO();

            var response = await CreateAssignment(AssTitle, AssDescription, _settingsService.UserIdSetting,  SendTo, StartDate, EndDate, Attachement,AttachmentType, SubjectId, cancellationToken);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<AssignmentActivityDTO>(response);
            }

            return ModelReturn;
        }

        /// <summary>
        /// Lists assignments for the current user by passing UserIdSetting as the teacher id.
        /// </summary>
        public async Task<AssignmentDTO> GetTeacherAssignmentList(CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            AssignmentDTO ModelReturn = new AssignmentDTO();
            var response = await GetAssignmentList(_settingsService.UserIdSetting, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<AssignmentDTO>(response);
            }

            return ModelReturn;
        }


        /// <summary>
        /// Fetches one student's record for the given assignment and activity; all three ids go
        /// unchanged to LMS_GetStudentClassAssignmentDetails.
        /// </summary>
        public async Task<StudentAssignmentDetailsDTO> GetStudentClassAssignmentDetailsService(string StudentId,int AssignmentId,int ActivityId, CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();
            StudentAssignmentDetailsDTO ModelReturn = new StudentAssignmentDetailsDTO();
            var response = await GetStudentClassAssignmentDetails(StudentId,AssignmentId, ActivityId, taskTokenSource.Token);
            if (response.IsSuccessStatusCode)
            {
                ModelReturn = await SerializeObjectAsync<StudentAssignmentDetailsDTO>(response);
            }

            return ModelReturn;
        }


        async Task<HttpResponseMessage> GetStudentClassAssignmentDetails(string StudentId, int AssignmentId,int ActivityId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // The Refit call observes the token of the source created just above, and the call is
            // wrapped by RemoteRequestAsync with an argument of 3.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetStudentClassAssignmentDetails(StudentId, AssignmentId, ActivityId, TaskTokenSource.Token), 3);
            // The source is added under the task's Id before the await, so it is present in
            // runningTasks for as long as the request is in flight.
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }

        async Task<HttpResponseMessage> GetAssignmentList(string TeacherId, CancellationToken cancellationToken)
        {
            var TaskTokenSource = new CancellationTokenSource();
            // Same request pattern as above, for LMS_GetTeacherAssList.
            var task = RemoteRequestAsync(authApi.GetApi(Priority.UserInitiated).LMS_GetTeacherAssList(TeacherId, TaskTokenSource.Token), 3);
            runningTasks.Add(task.Id, TaskTokenSource);
            return await task;
        }

        /// <summary>
        /// Posts directly with a new HttpClient instead of through authApi, building the request
        /// body by hand.
        /// </summary>
        async Task<HttpResponseMessage> CreateAssignment(CreateAssignmentActivityDTO assignment, CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();

            var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "YOUR_API_KEY");

            var response = new HttpResponseMessage();
            // Eight form fields in the order shown; SubjectId is not among them.
            var pairs = new[] {
                        new KeyValuePair<string,string>( "AssTitle", assignment.AssTitle),
                     new KeyValuePair<string, string>("AssDescription", assignment.AssDescription),
                      new KeyValuePair<string, string>("TeacheId", assignment.TeacheId),
                      new KeyValuePair<string, string>("SendTo", assignment.SendTo),
                      new KeyValuePair<string, string>("StartDate", assignment.StartDate),
                      new KeyValuePair<string, string>("EndDate", assignment.EndDate),
                      new KeyValuePair<string, string>("Attachement", assignment.Attachement),
                      new KeyValuePair<string, string>("AttachmentType", assignment.AttachmentType)

                    };
            var url = ApiConstants.BaseLMS + "/LMS.asmx/LMS_TeacherAssignmentCreate";
            // Each key and value is URL-encoded and joined as key=value, so a title of "Unit 1 &
            // 2" goes out as AssTitle=Unit+1+%26+2; a null value encodes to null and concatenates
            // as an empty value, giving for example TeacheId=.
            var content = pairs.Select(
        i => WebUtility.UrlEncode(i.Key) + "=" + WebUtility.UrlEncode(i.Value));
            // A null encoding makes StringContent use UTF-8, and the media type sets the
            // Content-Type header to application/x-www-form-urlencoded.
            var StrContent = new StringContent(string.Join("&", content), null, "application/x-www-form-urlencoded");

            // Any exception is swallowed, and the default HttpResponseMessage is returned with a
            // non-success status, so the caller treats the request as failed.
            try
            {
                response = await client.PostAsync(url, StrContent);
            }
            catch (Exception ex)
            {
                // A new HttpResponseMessage starts as 200 OK, so without this assignment a failed
                // post would pass the caller's IsSuccessStatusCode check and be deserialized.
                response.StatusCode = HttpStatusCode.ServiceUnavailable;
            }

            return response;
            
        }

        async Task<HttpResponseMessage> CreateAssignment(string AssTitle, string AssDescription, string TeacheId, 
            string SendTo, string StartDate, string EndDate, string Attachement, string AttachmentType, string SubjectId, CancellationToken cancellationToken)
        {
            var taskTokenSource = new CancellationTokenSource();

            var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", "YOUR_API_KEY");

            var response = new HttpResponseMessage();
            // Same fields as the DTO overload plus SubjectId, nine in all.
            var pairs = new[] {
                        new KeyValuePair<string,string>( "AssTitle", AssTitle),
                     new KeyValuePair<string, string>("AssDescription", AssDescription),
                      new KeyValuePair<string, string>("TeacheId", TeacheId),
                      new KeyValuePair<string, string>("SendTo", SendTo),
                      new KeyValuePair<string, string>("StartDate", StartDate),
                      new KeyValuePair<string, string>("EndDate", EndDate),
                      new KeyValuePair<string, string>("Attachement", Attachement),
                      new KeyValuePair<string, string>("AttachmentType", AttachmentType),
                        new KeyValuePair<string, string>("SubjectId", SubjectId)


                    };
            var url = ApiConstants.BaseLMS + "/LMS.asmx/LMS_TeacherAssignmentCreate";
            var content = pairs.Select(
        i => WebUtility.UrlEncode(i.Key) + "=" + WebUtility.UrlEncode(i.Value));
            var StrContent = new StringContent(string.Join("&", content), null, "application/x-www-form-urlencoded");

            try
            {
                response = await client.PostAsync(url, StrContent);
            }
            catch (Exception ex)
            {
                // 503 falls outside 200–299, so the exception becomes a non-success response and
                // CreateAssignmentService returns its empty DTO.
                response.StatusCode = HttpStatusCode.ServiceUnavailable;
            }

            return response;

        }
    }
}
