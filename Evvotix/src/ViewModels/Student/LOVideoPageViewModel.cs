/*
 * Shows a video learning item in a web view, records an activity for it and keeps the page in
 * landscape while visible. When an "LOItem" parameter is present, Initialize calls the base
 * Initialize, inserts a first activity and then renders the video Razor template into htmlWebview.
 * Each web view navigation first runs the base handler and then reports the fixed VideoPreview
 * code, which updates the student points and the activity. UpdateLOFinished sends the same code on
 * demand and logs any failure together with the item and user details. The injected YouTube HTTP
 * service is only stored and exposed as a bindable property here.
 */
using System;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Networking;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.Razor;
using Xamarin.Forms;
using YoutubeExplode;
using YoutubeExplode.Videos.Streams;
using Prism.Commands;

namespace Evvotix.ViewModels.Student
{
    public class LOVideoPageViewModel : BaseLOPageViewModel
    {
        /// <summary>
        /// Backing field for _httpService, filled once by the constructor.
        /// </summary>
        IYouTubeHttpService httpService;
         public IYouTubeHttpService _httpService
        {
            get => httpService;
            set
            {
                // Assigning the same instance returns early without notifying.
                if (object.Equals(httpService, value))
                {
                    return;
                }
                httpService = value;
                RaisePropertyChanged(nameof(_httpService));
            }
        }

        public string VideoUrl
        {
            get => videourl;
            set
            {
                // Identical strings, compared ordinally, return here before SetProperty runs, so
                // no notification is raised.
                if (string.Equals(videourl, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref videourl, value);

            }
        }
        private string videourl;





        /// <summary>
        /// The getter builds a new command on every read; the command only navigates back.
        /// </summary>
        public DelegateCommand CloseCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    await NavigationService.GoBackAsync();
                  
                });
            }
        }
        public LOVideoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
                                          IUserDialogs pageDialog,
                                          ISettingsService settingsService,
                                          ILOActivityService lOActivityService, IDialogService dialogService, ILoadingPageService lodingPageService
                                          ,ICloudLogService cloudLogService , IYouTubeHttpService httpService,ITrackEventsServices trackEventsServices)
            : base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService,dialogService,lodingPageService,cloudLogService,trackEventsServices)
        {
            // The value is assigned through the property, so a non-null service raises
            // PropertyChanged for _httpService during construction.
            _httpService = httpService;
        }

        protected override async System.Threading.Tasks.Task NavigatingHandler(WebNavigatingEventArgs args)
        {
            // The base handler runs first, then the update with the fixed video code.
            await base.NavigatingHandler(args);
            await UpdateActivityApiCall();
        }
        /// <summary>
        /// Because this is async void, Initialize returns before the insert finishes, and the HTML
        /// appears only after the API answers.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("LOItem"))
            {
                base.Initialize(parameters);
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
            // The insert runs before rendering so the template receives the returned activity id
            // and status.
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
                // Any non-null response updates the item; a Done status is kept, and any other
                // status becomes InProgress.
                if (response != null)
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

            // in video there is no action url he so we hard code it 
            LOCodeFromNavigation = (int)LOActionUrl.VideoPreview;

            // With the code fixed above, whether an update is sent depends on
            // loInsertResponse.ActivityId being nonzero and the fixed code passing the -1 test.
            if (loInsertResponse.ActivityId != 0 && LOCodeFromNavigation != -1)
            {

                // Points are adjusted on the item first, so the update call sends the new value.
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
            // Create Template from Video Template , and pass current LoItem 
            var templates = new LOVideoTemplate() { Model = CurrentLOItem };

            // get HTML Content from Created Templates
            var htmlString = templates.GenerateString();

            // Replacing the source raises PropertyChanged through the base property, which reloads
            // the bound web view.
            htmlWebview = new HtmlWebViewSource { Html = htmlString };
        }

        /// <summary>
        /// Sends the VideoPreview code directly, without the loInsertResponse check and without
        /// calling UpdateStudentPoints first.
        /// </summary>
        public async System.Threading.Tasks.Task UpdateLOFinished()
        {
          var code =  (int)LOActionUrl.VideoPreview;
            try
            {
                var result = await UpdateCurrentLOActivity(CurrentLOItem, code);
                // This branch is entered only when the update reports success and StudentPoints is
                // now greater than PreviousStudentPoint.
                if (result && PreviousStudentPoint < CurrentLOItem.StudentPoints)
                {

                    var newStudentPoint = CurrentLOItem.StudentPoints;
                    var oldStudentPoint = PreviousStudentPoint;
                }
            }
            catch (Exception e)
            {
                // The metadata holds the serialized item and the user id and name from settings;
                // the exception is logged and not rethrown, so the returned task still completes
                // normally.
                var metaData = new System.Collections.Generic.Dictionary<string, string>();
                metaData.Add("failed to update LO Item at video page", JsonConvert.SerializeObject(CurrentLOItem));
                metaData.Add("User Id : ", SettingsService.UserIdSetting);
                metaData.Add("User Name : ", SettingsService.UserNameSetting);
                _cloudLogService.LogError(e, metaData);
            }
          
            
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        public override void OnAppearing()
        {

            
            try
            {                
                // The lock is handed to the main-thread dispatcher; any exception caught here is
                // discarded.
                Device.BeginInvokeOnMainThread( ()=> Plugin.DeviceOrientation.CrossDeviceOrientation.Current.LockOrientation(Plugin.DeviceOrientation.Abstractions.DeviceOrientations.Landscape));
            }
            catch (Exception e)
            {
            }
        }
        public override void OnDisappearing()
        {
            try
            {
                // Portrait is restored when the page goes away, mirroring the landscape lock in
                // OnAppearing.
                Device.BeginInvokeOnMainThread(() => Plugin.DeviceOrientation.CrossDeviceOrientation.Current.LockOrientation(Plugin.DeviceOrientation.Abstractions.DeviceOrientations.Portrait));
            }
            catch (Exception e)
            {
                
            }
        }


    }
}
