/*
 * Loads quizzes for the signed-in student and submits their answers to the LMS. Each public method
 * adds the user id from settings where the endpoint needs it and calls a wrapper. The wrapper
 * passes the Refit call, with its cancellation token, to RemoteRequestAsync and records the task
 * in runningTasks. A success body is deserialized into the requested type; otherwise a new empty
 * instance is returned. GETNEWQuiz and GetStudentQuiz share one endpoint, GetSpecificQuiz and
 * GetQuizById share another, and only SUBMITQUIZANSWER logs failures.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Fusillade;
using Newtonsoft.Json;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.DTO.Refit;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.RefitAPI;
using Evvotix.ViewModels;
using Xamarin.Essentials.Interfaces;

namespace Evvotix.Services.Data.Student
{
    public class QuizService : BaseService, IQuizService
    {
		/// <summary>
		/// Used only by SUBMITQUIZANSWER to report submissions that do not return 200.
		/// </summary>
		protected ICloudLogService _cloudLogService;

		IApiService<IQuizApi> authApi = new ApiService<IQuizApi>(ApiConstants.BaseLMS);
        public QuizService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService, ICloudLogService cloudLogService)
            : base(connectivity, userDialogs, settingsService)
        {
			_cloudLogService = cloudLogService;
		}

		public async Task<QuizViewModel> GETNEWQuiz(int LOId)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			QuizViewModel ModelReturn = new QuizViewModel();
			var userId = _settingsService.UserIdSetting;
			// The request type is the literal "App", sent with the user id and the learning-object
			// id.
			var response = await GetNewQuiz(userId,LOId,"App", tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<QuizViewModel>(response);
			}
			return ModelReturn;
		}

		public async Task<StudentQuizDTO> GetStudentQuiz(int LOId)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			StudentQuizDTO ModelReturn = new StudentQuizDTO();
			var userId = _settingsService.UserIdSetting;
			// Same request as GETNEWQuiz; only the deserialization target differs, so the response
			// must fit StudentQuizDTO here.
			var response = await GetNewQuiz(userId, LOId, "App", tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<StudentQuizDTO>(response);
			}
			return ModelReturn;
		}
		public async Task<QuizViewModel> GetSpecificQuiz(int QuizId)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			QuizViewModel ModelReturn = new QuizViewModel();
			var userId = _settingsService.UserIdSetting;
			var response = await GetStudentClassQuiz(userId, QuizId, "App", tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<QuizViewModel>(response);
			}
			return ModelReturn;
		}
		public async Task<QuizViewModel> GetQuizById(int QuizId)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			QuizViewModel ModelReturn = new QuizViewModel();
			var userId = _settingsService.UserIdSetting;
			// Identical to GetSpecificQuiz: same endpoint, arguments and return type.
			var response = await GetStudentClassQuiz(userId, QuizId, "App", tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<QuizViewModel>(response);
			}
			return ModelReturn;
		}
		public async Task<QuizViewModel> GetStudentQuizResultDetails(int ActivityId,int QuizUserId)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			QuizViewModel ModelReturn = new QuizViewModel();
			// Resolves to the token-taking overload below; no user id is read from settings, since
			// the caller supplies both ActivityId and QuizUserId.
			var response = await GetStudentQuizResultDetails(ActivityId,QuizUserId, tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<QuizViewModel>(response);
			}
			return ModelReturn;
		}
		public async Task<Error> SUBMITQUIZANSWER(QuizAnswer quizAnswer,int studentActivityId)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			Error ModelReturn = new Error();
			var userId = _settingsService.UserIdSetting;
			LMS_SubmitQuizAnswer model = new LMS_SubmitQuizAnswer();
			model.UserId = userId;
			model.QuizAnswer = quizAnswer;
			// The answer travels as a JSON string, serialized with Newtonsoft, alongside the user
			// id and the student activity id.
			var QuizAnswer =  JsonConvert.SerializeObject(quizAnswer);
			var response = await SubmitNewQuiz(userId, QuizAnswer, studentActivityId, tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<Error>(response);
			}
			// Every status other than 200 is logged, including other success codes already
			// deserialized above. The serialized answer is included so the rejected submission can
			// be inspected.
			if (response.StatusCode != System.Net.HttpStatusCode.OK)
			{
				System.Exception _exception = new System.Exception("Quiz Not Submitted");
				Dictionary<string, string> data = new Dictionary<string, string>();
				string Responsestring = await response.Content.ReadAsStringAsync();
				data.Add("Response statusCode", response.StatusCode.ToString());
				data.Add("Response string", Responsestring);
				data.Add("User Id : ", _settingsService.UserIdSetting);
				data.Add("User Name : ", _settingsService.UserNameSetting);
				data.Add("quizAnswer object: ", JsonConvert.SerializeObject(quizAnswer));
				_cloudLogService.LogError(_exception, data);
			}
			return ModelReturn;
		}

		/// <summary>
		/// Serves both GETNEWQuiz and GetStudentQuiz; the cancellationToken argument is forwarded
		/// to the Refit method.
		/// </summary>
		public async Task<HttpResponseMessage> GetNewQuiz(string UserId,int LOId,string RequestType, CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_GetNewQuiz(UserId,LOId, RequestType, cancellationToken));
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
		/// <summary>
		/// Overload that sends the whole LMS_SubmitQuizAnswer DTO to the same Refit method name.
		/// </summary>
		public async Task<HttpResponseMessage> SubmitNewQuiz(LMS_SubmitQuizAnswer model, CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_SubmitQuizAnswer(model,cancellationToken));
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
		/// <summary>
		/// The string overload that SUBMITQUIZANSWER uses, taking the answer already serialized to
		/// JSON.
		/// </summary>
		public async Task<HttpResponseMessage> SubmitNewQuiz(string UserId,string QuizAnswer,int StudentActivityId, CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_SubmitQuizAnswer(UserId, QuizAnswer,StudentActivityId,cancellationToken));
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
		/// <summary>
		/// Serves both GetSpecificQuiz and GetQuizById; the student id is the user id from settings
		/// in both callers.
		/// </summary>
		public async Task<HttpResponseMessage> GetStudentClassQuiz(string StudentId, int QuizId, string RequestType, CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_OpenStudentClassQuiz(StudentId,QuizId,RequestType, cancellationToken));
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
		/// <summary>
		/// Forwards the activity and quiz-user ids together with the caller's token.
		/// </summary>
		public async Task<HttpResponseMessage> GetStudentQuizResultDetails(int ActivityId, int QuizUserId, CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_GetStudentQuizResultDetails(ActivityId,QuizUserId, cancellationToken));
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
	}
}
