using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.Razor;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    /// <summary>
    /// Landscape item screen that inserts an activity on load and updates it on each web
    /// navigation.
    /// </summary>
    public class LOLandScapePageViewModel : BaseLOPageViewModel
    {
        public LOLandScapePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
                                           IUserDialogs pageDialog, ISettingsService settingsService, 
                                           ILOActivityService lOActivityService,
                                           IDialogService dialogService, ILoadingPageService lodingPageService 
                                           ,ICloudLogService cloudLogService,ITrackEventsServices trackEventsServices) :
                                           base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, dialogService, lodingPageService,cloudLogService,trackEventsServices)
        {
        }

        protected override async System.Threading.Tasks.Task NavigatingHandler(WebNavigatingEventArgs args)
        {
            // The base handler runs first, since it sets the code the update then reads.
            await base.NavigatingHandler(args);
            await UpdateActivityApiCall();
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("LOItem"))
            {
                base.Initialize(parameters);
                // Initialize is async void, so the page can appear before the insert and HTML
                // finish.
                await ApplyLandScapeFlow();
            }
        }

        /// <summary>
        ///  Aply LandScape WebView Flow ,
        ///  Insert First Api Call For Insert this Activity 
        ///  After That , update the template with current LO item
        /// </summary>
        private async System.Threading.Tasks.Task  ApplyLandScapeFlow()
        {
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
                // Any non-null response is used, even an error one, so the id may be zero.
                if (response != null)
                {

                    // Assign Student Activity Id Returned from Api 
                    CurrentLOItem.AcitvityId = response.ActivityId;
                    // A finished item stays Done, so reopening it never moves it back to in
                    // progress.
                    CurrentLOItem.Status = CurrentLOItem.Status == (int)LOStatus.Done ? CurrentLOItem.Status : (int)LOStatus.InProgress;
                }
            }
        }


        /// <summary>
        /// Method To update Current LO , Called When The Web View Navigates
        /// </summary>
        private async System.Threading.Tasks.Task UpdateActivityApiCall()
        {
            // A zero activity id means the insert has not finished or failed, so nothing is sent.
            if (loInsertResponse.ActivityId != 0 && LOCodeFromNavigation != -1)
            {

                // Points are updated locally before the API call, so they change even if the
                // update fails.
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
            // Create Template from LandScape Template , and pass current LoItem 
            var templates = new LOLandscapeTemplate() { Model = CurrentLOItem };

            // get HTML Content from Created Templates
            var htmlString = templates.GenerateString();

            // Assgin HTML to Current HTML Source,this HTML SOURCE Binded to LOItem Page HTML Source
            htmlWebview = new HtmlWebViewSource { Html = htmlString };
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        public override void OnSleep()
        {
            PauseA();
        }

        public override void OnResume()
        {
            // Resuming can restore portrait, so landscape is locked again here only when the
            // device is in portrait.
            if (Plugin.DeviceOrientation.CrossDeviceOrientation.Current.CurrentOrientation == Plugin.DeviceOrientation.Abstractions.DeviceOrientations.Portrait)
            {
                try
                {
                    CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Landscape);
                }
                catch (Exception e)
                {
                    var metaData = new System.Collections.Generic.Dictionary<string,string>();
                    // The log key says OnAppearing even though this block runs on resume.
                    metaData.Add("failed to call OnAppearing", "LOLandScapePageViewModel");
                    _cloudLogService.LogError(e, metaData);
                }
            }

            ResumeA();
        }
        public override void OnAppearing()
        {
            try
            {
                CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Landscape);
            }
            catch (Exception e)
            {
                var metaData = new System.Collections.Generic.Dictionary<string, string>();
                metaData.Add("failed to call OnAppearing", "LOLandScapePageViewModel");
                _cloudLogService.LogError(e, metaData);
            }
        }
        public override void OnDisappearing()
        {
            try
            {
                // Portrait is restored on leaving, which assumes the screens underneath are
                // portrait.
                CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Portrait);
            }
            catch (Exception e)
            {
                var metaData = new System.Collections.Generic.Dictionary<string, string>();
                metaData.Add("failed to call OnDisappearing", "LOLandScapePageViewModel");
                _cloudLogService.LogError(e, metaData);
            }
        }
    }
}
