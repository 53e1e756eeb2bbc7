/*
 * Records a student's work on a learning-object item in the LMS. LOACTIVITYINSERT posts the
 * starting activity for an item, and LOACTIVITYUPDATE later reports a code, rounded progress,
 * points and elapsed seconds for it. Each public method builds a request DTO from the LOItem and
 * the user id in settings, then sends it through the LOActivityInsert or LOActivityUpdate wrapper.
 * It deserializes a success body and reports failing statuses, with the raw reply and the item, to
 * the cloud log.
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
    public class LOActivityService : BaseService, ILOActivityService
    {
		/// <summary>
		/// Receives failure reports; set once in the constructor and used by both public methods
		/// when the response status is not OK.
		/// </summary>
		protected ICloudLogService _cloudLogService;

		IApiService<ILOActivityApi> authApi = new ApiService<ILOActivityApi>(ApiConstants.BaseLMS);
        public LOActivityService(IConnectivity connectivity, IUserDialogs userDialogs, ISettingsService settingsService, ICloudLogService cloudLogService)
            : base(connectivity, userDialogs, settingsService)
        {
			_cloudLogService = cloudLogService;
		}
		 
		public async Task<LOActivityDTO> LOACTIVITYINSERT(LOItem model)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			LOActivityDTO ModelReturn = new LOActivityDTO();
			// Only Id and LessonId come from the item; every numeric argument after them is sent
			// as 0.
			var _LMS_LOActivityInsert = new LMS_LOActivityInsert(_settingsService.UserIdSetting,
															 model.Id,
															 model.LessonId,
															 0, // started code
															 0,
															 0,
															 0
															 );
			var response = await LOActivityInsert(_LMS_LOActivityInsert, tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<LOActivityDTO>(response);
			}
			// A 400 response passes this check and also the != OK check below, so it produces two
			// log entries, one under each message.
			if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
			{
				System.Exception _exception = new System.Exception("Insert First Activity BadRequest");
				Dictionary<string, string> data = new Dictionary<string, string>();
				// The raw server reply, the user id and name, and the item serialized with
				// Newtonsoft go into the log data, so the entry pairs the reply with the item that
				// caused it.
				string Responsestring = await response.Content.ReadAsStringAsync();
				data.Add("Response statusCode", response.StatusCode.ToString());
				data.Add("Response string", Responsestring);
				data.Add("User Id : ", _settingsService.UserIdSetting);
				data.Add("User Name : ", _settingsService.UserNameSetting);
				data.Add("LO Item : ", JsonConvert.SerializeObject(model));
				_cloudLogService.LogError(_exception, data);
			}
			// Any status other than 200 is logged here, including other 2xx codes whose body was
			// already deserialized above; the method still returns ModelReturn.
			if (response.StatusCode != System.Net.HttpStatusCode.OK)
			{
				System.Exception _exception = new System.Exception("Insert First Activity not equl Ok");
				Dictionary<string, string> data = new Dictionary<string, string>();
				string Responsestring = await response.Content.ReadAsStringAsync();
				data.Add("Response statusCode", response.StatusCode.ToString());
				data.Add("Response string", Responsestring);
				data.Add("User Id : ", _settingsService.UserIdSetting);
				data.Add("User Name : ", _settingsService.UserNameSetting);
				data.Add("LO Item : ", JsonConvert.SerializeObject(model));
				_cloudLogService.LogError(_exception, data);
			}

			return ModelReturn;
		}

		public async Task<Error> LOACTIVITYUPDATE(LOItem model, int code,DateTime startActivity)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			Error ModelReturn = new Error();
			var userId = _settingsService.UserIdSetting;
			// Elapsed time runs from the caller's startActivity to local now; for example a start
			// 95.6 s ago gives 95.6, and Convert.ToInt32 below turns it into 96 (exact halves go
			// to the even number, so 94.5 becomes 94).
			double seconds = (DateTime.Now - startActivity).TotalSeconds;
			// Progress is rounded to a whole number with halves away from zero: 42.5 becomes 43
			// and 42.4 becomes 42, but the value stays a double.
			double progress = Math.Round(model.Progress, MidpointRounding.AwayFromZero);
			// Unlike the insert, which sends model.Id, the update sends model.AcitvityId as its
			// second argument, together with the caller's code and the item's StudentPoints.
			var _LMS_LOActivityUpdate = new LMS_LOActivityUpdate(userId, model.AcitvityId, model.LessonId, code, progress, model.StudentPoints, Convert.ToInt32(seconds));
			var response = await LOActivityUpdate(_LMS_LOActivityUpdate, tokenSource.Token);
			if (response.IsSuccessStatusCode)
			{
				ModelReturn = await SerializeObjectAsync<Error>(response);
			}
			if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
			{
				System.Exception _exception = new System.Exception("Update LO Activity BadRequest");
				Dictionary<string, string> data = new Dictionary<string, string>();
				string Responsestring = await response.Content.ReadAsStringAsync();
				data.Add("Response statusCode", response.StatusCode.ToString());
				data.Add("Response string", Responsestring);
				data.Add("User Id : ", _settingsService.UserIdSetting);
				data.Add("User Name : ", _settingsService.UserNameSetting);
				data.Add("LO Item : ", JsonConvert.SerializeObject(model));
				// The navigating code is also logged, so a failed update can be matched to the
				// code the caller reported.
				data.Add("Navigating Code : ", code.ToString());
				_cloudLogService.LogError(_exception, data);
			}
			if (response.StatusCode != System.Net.HttpStatusCode.OK)
			{
				System.Exception _exception = new System.Exception("Update LO Activity not equal Ok");
				Dictionary<string, string> data = new Dictionary<string, string>();
				string Responsestring = await response.Content.ReadAsStringAsync();
				data.Add("Response statusCode", response.StatusCode.ToString());
				data.Add("Response string", Responsestring);
				data.Add("User Id : ", _settingsService.UserIdSetting);
				data.Add("User Name : ", _settingsService.UserNameSetting);
				data.Add("LO Item : ", JsonConvert.SerializeObject(model));
				data.Add("Navigating Code : ", code.ToString());
				_cloudLogService.LogError(_exception, data);
			}
			return ModelReturn;
		}

		/// <summary>
		/// Passes the Refit call to RemoteRequestAsync at background priority and registers the
		/// pending task under its id in the inherited runningTasks before awaiting it.
		/// </summary>
		public async Task<HttpResponseMessage> LOActivityInsert(LMS_LOActivityInsert model, CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_LOActivityInsert(model));
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
		/// <summary>
		/// Same pattern as LOActivityInsert, for the update DTO.
		/// </summary>
		public async Task<HttpResponseMessage> LOActivityUpdate(LMS_LOActivityUpdate model, CancellationToken cancellationToken)
		{
			CancellationTokenSource tokenSource = new CancellationTokenSource();
			var task = RemoteRequestAsync(authApi.GetApi(Priority.Background).LMS_LOActivityUpdate(model));
			runningTasks.Add(task.Id, tokenSource);
			return await task;
		}
	}
}
