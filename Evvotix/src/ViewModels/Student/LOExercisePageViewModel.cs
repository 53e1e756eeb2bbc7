/*
 * Drives an exercise learning item shown in a web view and reports progress through the activity
 * calls of the base class. When an "LOItem" parameter is present, Initialize calls the base
 * Initialize, inserts a first activity record and then renders the exercise Razor template into
 * htmlWebview. Each later web view navigation is treated as a message. The last URL path segment
 * is URL-decoded and parsed as JSON into an LOExerciseMessage, and its code is stored in
 * LOCodeFromNavigation. That code drives the student-point and activity update, and a non-empty
 * action sends the user back. Sleep and resume are forwarded to PauseA and ResumeA.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Extensions;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.Razor;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using HttpUtility = System.Web.HttpUtility;

namespace Evvotix.ViewModels.Student
{

    public class LOExercisePageViewModel : BaseLOPageViewModel
    {
        /// <summary>
        /// Holds the last decoded message; it starts as an empty instance, and Decoding returns it
        /// again when parsing throws, so the previous code is reused.
        /// </summary>
        LOExerciseMessage model;
        private async System.Threading.Tasks.Task Navigating_Handler(WebNavigatingEventArgs args)
        {
            if (args != null)
            {
                // An empty URL carries no message and is let through untouched.
                if (string.IsNullOrEmpty(args.Url))
                {
                    return;
                }
                // On iOS the first non-empty navigation is allowed to load without parsing and
                // only sets iOSFirsLoad; later navigations are decoded below.
                if (Device.RuntimePlatform == "iOS" && !iOSFirsLoad)
                {
                    iOSFirsLoad = true;
                    return;
                }
                if (Device.RuntimePlatform == "Android")
                {
                    // On Android every navigation is cancelled before decoding, so the web view
                    // stays on the generated page; the iOS branch below does not cancel.
                    args.Cancel = true;
                    this.model = this.Decoding(args.Url);
                    LOCodeFromNavigation = model.code;
                }
                if (Device.RuntimePlatform == "iOS")
                {
                    try
                    {
                        // For YouTube URLs Decoding returns null here, so reading model.code
                        // throws and is swallowed; model stays null and the check below returns.
                        this.model = this.Decoding(args.Url);
                        LOCodeFromNavigation = model.code;
                    }
                    catch (Exception e)
                    {

                    }
                }
                if (model == null)
                {
                    return;
                }

                // means error on navigationg url 
                if (LOCodeFromNavigation == -1)
                {
                    return;
                }

                // Any non-empty action closes the page after the code has been stored;
                // NavigatingHandler still runs the activity update after the back navigation
                // completes.
                if (!string.IsNullOrEmpty(model.action))
                {
                    await NavigationService.GoBackAsync();
                }
            }
        }

        public LOExercisePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService,
                                               ILOActivityService lOActivityService,
                                               IQuizService quizService, IDialogService dialogService, ILoadingPageService lodingPageService
                                               ,ICloudLogService cloudLogService, ITrackEventsServices trackEventsServices) :
                                               base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, dialogService, lodingPageService,cloudLogService,trackEventsServices)
        {
            model = new LOExerciseMessage();
        }
        protected override async System.Threading.Tasks.Task NavigatingHandler(WebNavigatingEventArgs args)
        {
            // Decoding must come first so the update sees the new LOCodeFromNavigation; the update
            // also runs when the handler returned early, using whichever code was stored last.
            await Navigating_Handler(args);
            await UpdateActivityApiCall();
        }
        /// <summary>
        /// Because this is async void, Initialize returns before the insert call finishes, and the
        /// HTML is set only after the API answers.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("LOItem"))
            {
                base.Initialize(parameters);
                await ApplyExerciseFlow();
            }
        }

        /// <summary>
        ///  Aply Exercise WebView Flow ,
        ///  Insert First Api Call For Insert this Activity 
        ///  After That , update the template with current LO item
        /// </summary>
        private async System.Threading.Tasks.Task ApplyExerciseFlow()
        {
            // The insert runs before rendering so the template receives the returned activity id
            // and updated status.
            await InsertFirstActivityAPICall();

            // Generate The New HTML Template
            GenerateWebViewTemplate();
        }

        /// <summary>
        /// Call API TO Insert New Activity
        /// </summary>
        private async System.Threading.Tasks.Task InsertFirstActivityAPICall()
        {
            if (CurrentLOItem != null)
            {
                // Call Api call for insert new activity with is in progress status 
                var response = await InsertFirstActivity(CurrentLOItem);
                // Only a response whose ErrorCode is 0 changes the item; a Done status is kept,
                // and any other status becomes InProgress.
                if (response != null && response.Error.ErrorCode == 0)
                {
                    // Assign Student Activity Id Returned from Api 
                    CurrentLOItem.AcitvityId = response.ActivityId;
                    CurrentLOItem.Status = CurrentLOItem.Status == (int)LOStatus.Done ? CurrentLOItem.Status : (int)LOStatus.InProgress;
                }
            }
        }

        /// <summary>
        /// Method To update Current LO , Called When The Web View Navigates
        /// </summary>
        private async System.Threading.Tasks.Task UpdateActivityApiCall()
        {
            // An update is sent only when loInsertResponse holds a nonzero ActivityId and the last
            // decoded code is not -1.
            if (loInsertResponse.ActivityId != 0 && LOCodeFromNavigation != -1)
            {

                // Points are adjusted on the item before the API call, so the update carries the
                // new points.
                CurrentLOItem.UpdateStudentPoints(LOCodeFromNavigation);

                // Call Api to update current LO Activity
                await UpdateCurrentLOActivity(CurrentLOItem, LOCodeFromNavigation);
            }
        }

        /// <summary>
        /// Update The HTML WebView by Update Model of Current LO Item
        /// </summary>
        private void GenerateWebViewTemplate()
        {
            // Create Template from Exercise Template Views/Razor/LOExerciseTemplate , and pass current LoItem 
            var templates = new LOExerciseTemplate() { Model = CurrentLOItem };

            // get HTML Content from Created Templates
            var htmlString = templates.GenerateString();

            // Assgin HTML to Current HTML Source,this HTML SOURCE Binded to LOItem Page HTML Source
            htmlWebview = new HtmlWebViewSource { Html = htmlString };
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        private LOExerciseMessage Decoding(string url)
        {
            try
            {
                // On iOS a YouTube URL yields null, and the caller treats that as no message.
                if (Device.RuntimePlatform == "iOS" && url.Contains("youtube"))
                {
                    return null;
                }
                var webViewMessage = new LOExerciseMessage();
                var token = url.Split('/');
                var json = HttpUtility.UrlDecode(token[token.Length - 1]);
                // If the decoded text is not valid JSON, a new empty message is returned instead.
                if (Helpers.JsonHelper.IsJsonValid(json))
                {
                    webViewMessage = JsonConvert.DeserializeObject<LOExerciseMessage>(json);
                }

                return webViewMessage;
            }
            catch (Exception)
            {

                // On any exception, such as a null URL, the previous message is returned.
                return model;
            }


        }

        public override void OnSleep()
        {
            PauseA();
        }

        public override void OnResume()
        {
            ResumeA();
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        public virtual bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
