/*
 * Shows a subscription guide in a web view and reacts to the web view's navigations. Initialize
 * reads the base URL from the injected service, renders a template with an AppLinkModel built from
 * it, and exposes the HTML through htmlWebview. NavigatingCommand, bound to the web view's
 * navigating event, takes the last path segment of each URL, URL-decodes it and, if it is valid
 * JSON, deserializes it into an AppLinkModel. A code of 0 sends the app to the login page. Android
 * and iOS use separate decoding paths, and on iOS the first navigation is skipped.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Views.Razor;
using System;
using System.Web;
using Xamarin.Forms;

namespace Evvotix.ViewModels.AppLink
{
    public class SubscriptionGuidePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing field for the private _baseUrl property; it is set once from the constructor's
        /// injected service.
        /// </summary>
        IBaseUrl baseUrlService;
        string baseUrl;
        HtmlWebViewSource _htmlWebview;
        public DateTime StartActivity;
        /// <summary>
        /// Set to true when the first iOS navigation is skipped and never reset, so only that one
        /// navigation is ignored for this view model's lifetime.
        /// </summary>
        protected bool iOSFirsLoad = false;
        Command<WebNavigatingEventArgs> navigatingCommand;

        IBaseUrl _baseUrl
        {
            get => baseUrlService;
            set
            {
                if (Equals(baseUrlService, value))
                {
                    return;
                }
                baseUrlService = value;
                OnPropertyChanged(nameof(_baseUrl));
            }
        }

        public string BaseUrl
        {
            get => baseUrl;
            set
            {
                if (string.Equals(baseUrl, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref baseUrl, value);
            }
        }
        public HtmlWebViewSource htmlWebview
        {
            get => _htmlWebview;
            set
            {

                if (Equals(_htmlWebview, value))
                {
                    return;
                }
                _htmlWebview = value;
                RaisePropertyChanged("htmlWebview");
            }
        }

        public Command<WebNavigatingEventArgs> NavigatingCommand
        {
            get
            {
                // The command is created on first access and cached, so every binding gets the
                // same instance.
                return navigatingCommand ?? (navigatingCommand = new Command<WebNavigatingEventArgs>(async param =>
                {
                    if (param != null)
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(param.Url))
                            {
                                return;
                            }


                            /*
                           * For IOS casue it dump the endless loop. http://prntscr.com/m3d7gx this is URL that will render to ios all the time which cause the endless loop
                             */

                            if (Device.RuntimePlatform == "iOS" && iOSFirsLoad != true)
                            {
                                // After this flag is set, the next iOS navigation reaches the
                                // decoding branch below.
                                iOSFirsLoad = true;
                                return;
                            }

                            AppLinkModel appLink = new AppLinkModel();
                            if (Device.RuntimePlatform == "Android")
                            {
                                // Cancelling stops the Android web view from loading the URL, so
                                // the JSON-carrying address is only decoded, never shown; iOS
                                // navigations are not cancelled.
                                param.Cancel = true;
                                appLink = AndroidDecoding(param.Url);
                            }
                            if (Device.RuntimePlatform == "iOS" && iOSFirsLoad == true)
                            {

                                appLink = iOSDecoding(param.Url);
                            }


                            #region Paymob Response Reasons

                            // Only code 0 navigates. The absolute path resets the navigation stack
                            // to a new navigation page holding the login page.
                            if (appLink.code == 0)
                            {
                                await NavigationService.NavigateAsync("/NavigationPage/LoginFormPage");
                            }

                            #endregion

                        }
                        catch (Exception)
                        {
                        }
                    }

                }, (param) =>
                {
                    return true;
                }));
            }
        }
        public SubscriptionGuidePageViewModel(INavigationService navigationService,
          IPageDialogService pageDialogService,
          IUserDialogs pageDialog,
          ISettingsService settingsService,
          IDialogService dialogService,
          ILoadingPageService loadingdialogService,
          IBaseUrl baseUrl)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {
            _baseUrl = baseUrl;
        }
        /// <summary>
        /// Builds the page content from the base URL each time the page is initialized.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            BaseUrl = _baseUrl.Get();
            var template = new SubscriptionGuideTemplate() { Model = new AppLinkModel(BaseUrl) };
            string resultString = template.GenerateString();
            var htmlView = new HtmlWebViewSource()
            {
                Html = resultString
            };
            htmlWebview = htmlView;
        }
        /// <summary>
        /// Decodes the text after the last '/', for example a segment "%7B%22code%22%3A0%7D"
        /// becomes {"code":0} and yields code 0. Non-JSON text returns an empty AppLinkModel, and
        /// so does any exception, such as a null url.
        /// </summary>
        protected AppLinkModel AndroidDecoding(string url)
        {
            try
            {
                AppLinkModel appLink = new AppLinkModel();
                // Split always returns at least one element, so the last index exists even when
                // the URL has no '/'.
                var ss = url.Split('/');
                var responseWebHook = HttpUtility.UrlDecode(ss[ss.Length - 1]);
                if (JsonHelper.IsJsonValid(responseWebHook))
                {
                    appLink = JsonConvert.DeserializeObject<AppLinkModel>(responseWebHook);
                }
                return appLink;
            }
            catch (Exception)
            {
                return new AppLinkModel();
            }
        }
        protected AppLinkModel iOSDecoding(string url)
        {
            try
            {
                AppLinkModel appLink = new AppLinkModel();
                if (!string.IsNullOrEmpty(url))
                {
                    if (url.Contains("www.") || url.Contains("atfawry") || url.Contains("mastercard"))
                    {
                        return appLink;
                    }

                    var ss = url.Split('/');
                    var responseWebHook = HttpUtility.UrlDecode(ss[ss.Length - 1]);
                    if (JsonHelper.IsJsonValid(responseWebHook))
                    {
                        appLink = JsonConvert.DeserializeObject<AppLinkModel>(responseWebHook);
                    }
                    return appLink;
                }
                return new AppLinkModel();
            }
            catch (Exception)
            {
                return new AppLinkModel();
            }
        }
    }
}
