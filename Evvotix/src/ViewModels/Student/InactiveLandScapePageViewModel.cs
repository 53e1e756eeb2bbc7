/*
 * Shows a learning-object item in a web view held in landscape. Initialize reads the LOItem passed
 * under the key "LOItem", renders it through the InActiveLandscapeTemplate Razor template, and
 * assigns the HTML to htmlWebview. OnAppearing and OnResume lock the device to landscape and
 * OnDisappearing locks it to portrait; each logs a failure through _cloudLogService instead of
 * throwing.
 */
using MonkeyCache.FileStore;
using Newtonsoft.Json;
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;
using Polly;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.ViewModels.Student;
using Evvotix.Views;
using Sharpnado.Tasks;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace Evvotix.ViewModels.Student
{
    public class InactiveLandScapePageViewModel: BaseLOPageViewModel
    {
        public InactiveLandScapePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, Acr.UserDialogs.IUserDialogs pageDialog, ISettingsService settingsService, ILOActivityService lOActivityService, Prism.Services.Dialogs.IDialogService dialogService, ILoadingPageService lodingPageService, ICloudLogService cloudLogService, ITrackEventsServices trackEventsServices) : base(navigationService, pageDialogService, pageDialog, settingsService, lOActivityService, dialogService, lodingPageService, cloudLogService, trackEventsServices)
        {

        }
        protected override async Task NavigatingHandler(WebNavigatingEventArgs args)
        {

        }
        public override void Initialize(INavigationParameters parameters)
        {
            #region LO_CONTENT

            // Without the key, CurrentLOItem is not set and no HTML is generated here.
            if (parameters.ContainsKey("LOItem"))
            {
                CurrentLOItem = parameters.GetValue<LOItem>("LOItem");
                ApplyInActiveLOFlow();
            }
            #endregion
        }
        private void ApplyInActiveLOFlow()
        {

            GenerateWebViewTemplate();

        }
        /// <summary>
        /// The template's Model is set to CurrentLOItem before GenerateString runs, so the HTML
        /// reflects the item read in Initialize; a new HtmlWebViewSource replaces any earlier one.
        /// </summary>
        private void GenerateWebViewTemplate()
        {   var _MainHtmlTemplateReults = new Evvotix.Views.Razor.InActiveLandscapeTemplate()
            {
                Model = CurrentLOItem
            };
            var _htmlString = _MainHtmlTemplateReults.GenerateString();
            htmlWebview = new HtmlWebViewSource() { Html = _htmlString };

        }
        /// <summary>
        /// Overrides with an empty body, so any OnNavigatedFrom logic in the base class does not
        /// run for this page.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
           
        }
        /// <summary>
        /// Relocks to landscape only when the device reports portrait on resume; in any other
        /// reported orientation the lock is left as it is.
        /// </summary>
        public override void OnResume()
        {
            if (CrossDeviceOrientation.Current.CurrentOrientation == DeviceOrientations.Portrait)
            { 
            try
            {
                CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Landscape);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("failed to call OnResume", nameof(InactiveLandScapePageViewModel));
                _cloudLogService.LogError(ex, Params);
            }
            }
        }
        public override void OnAppearing()
        {
            try
            {
                CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Landscape);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("failed to call OnAppearing", nameof(InactiveLandScapePageViewModel));
                _cloudLogService.LogError(ex, Params);
            }
        }
        /// <summary>
        /// Locks to portrait rather than unlocking, so the device stays held in portrait after this
        /// page until another lock call changes it.
        /// </summary>
        public override void OnDisappearing()
        {
            try
            {
                CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Portrait);
            }
            catch (Exception ex)
            {
                Dictionary<string, string> Params = new Dictionary<string, string>();
                Params.Add("failed to call OnDisappearing", nameof(InactiveLandScapePageViewModel));
                _cloudLogService.LogError(ex, Params);
            }
        }

    }
}
