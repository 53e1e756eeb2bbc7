using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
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
    /// Portrait item screen that inserts an activity on load and updates it on each web navigation.
    /// </summary>
    public class LOPortraitPageViewModel : BaseLOPageViewModel
    {
        public LOPortraitPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
                                           IUserDialogs pageDialog, ISettingsService settingsService, 
                                           ILOActivityService lOActivityService,
                                           IDialogService dialogService, ILoadingPageService lodingPageService 
                                           ,ICloudLogService cloudLogService, ITrackEventsServices trackEventsServices) :
                                           base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, dialogService, lodingPageService,cloudLogService,trackEventsServices)
        {
        }

        protected override async System.Threading.Tasks.Task NavigatingHandler(WebNavigatingEventArgs args)
        {
            await base.NavigatingHandler(args);
            // The update must follow the base handler, which sets the code it sends.
            await UpdateActivityApiCall();
        }
        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("LOItem"))
            {
                base.Initialize(parameters);
                // Initialize is async void, so exceptions from this flow are not returned to the
                // caller.
                await ApplyPortraitFlow();
            }
        }

        /// <summary>
        ///  Aply Portrait WebView Flow ,
        ///  Insert First Api Call For Insert this Activity 
        ///  After That , update the template with current LO item
        /// </summary>
        private async System.Threading.Tasks.Task ApplyPortraitFlow()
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
            // A zero id or an error code of -1 means nothing is sent and no points change.
            if (loInsertResponse.ActivityId != 0 && LOCodeFromNavigation != -1)
            {

                // Local points change before the API call and are not rolled back if it fails.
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
            // Create Template from Portrait Template , and pass current LoItem 
            var templates = new LOPortraitTemplate() { Model = CurrentLOItem };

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
        
            ResumeA();
        }
    }
}
