/*
 * Runs a card payment page inside a web view for one subscription purchase. Initialize reads the
 * buyer and product from the navigation parameters, then asks the subscription service for a
 * reference number through FirtApiCall. Only after that number arrives is a FawryModel built and
 * rendered through a Razor template into htmlWebview. As the user moves through the payment page,
 * NavigatingCommand reads the result out of each target URL and either goes back, goes to the home
 * page, or records payment events. RetryFirstCallCommand repeats the reference request and the
 * page build, using the same shared properties.
 */
using Acr.UserDialogs;
using NLog;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Extensions;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Services.Interfaces.Subscription;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Views.Razor;
using Evvotix.Views.Subscription;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Subscription
{
    public class FawrySubscriptionPageViewModel : ViewModelBase
    {
        protected IFirebaseAnalyticsService eventTracker;
        private readonly ITrackSubscriptionEvents _trackEvents;
        private readonly ISubscriptionService _subscriptionService;
        private readonly ICloudLogService _cloudLogService;
        /// <summary>
        /// Besides base URLs, the injected service supplies the language string passed into
        /// FawryModel and the OS version used to pick the iOS template. It is set once, in the
        /// constructor.
        /// </summary>
        private IBaseUrl baseUrl;
        private IBaseUrl _baseUrl
        {
            get => baseUrl;
            set
            {
                if (Equals(baseUrl, value))
                    return;
                baseUrl = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled from the ProductPrice navigation parameter and formatted with two decimals for
        /// the payment page, e.g. 9.5 becomes "9.50".
        /// </summary>
        private double _Price;
        public double Price
        {
            get => _Price;
            set
            {
                if (_Price == value)
                    return;
                SetProperty(ref _Price, value);
            }
        }
        private string userid;
        public string UserId
        {
            get => userid;
            set
            {
                if (string.Equals(userid, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref userid, value);
            }
        }
        private string gradeid;
        public string GradeId
        {
            get => gradeid;
            set
            {
                if (string.Equals(gradeid, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref gradeid, value);
            }
        }
        private string msisdn;
        public string Msisdn
        {
            get => msisdn;
            set
            {
                if (string.Equals(msisdn, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref msisdn, value);
            }
        }
        private string productId;
        public string ProductId
        {
            get => productId;
            set
            {
                if (string.Equals(productId, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref productId, value);
            }
        }
        /// <summary>
        /// Set only by FirtApiCall after a successful service response. Both page builders skip
        /// rendering while it is empty.
        /// </summary>
        private string refernceNUmber;
        public string RefernceNUmber
        {
            get => refernceNUmber;
            set
            {
                if (string.Equals(refernceNUmber, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref refernceNUmber, value);
            }
        }

        private FawryModel fawryModel;
        public FawryModel FawryModel
        {
            get => fawryModel;
            set
            {
                if (Equals(fawryModel, value))
                    return;

                fawryModel = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Replacing this source is what loads a newly generated payment page into the bound web
        /// view.
        /// </summary>
        private HtmlWebViewSource _htmlWebview;
        public HtmlWebViewSource htmlWebview
        {
            get => _htmlWebview;
            set
            {
                if (Equals(_htmlWebview, value))
                    return;

                _htmlWebview = value;
                RaisePropertyChanged();
            }
        }
        public System.DateTime StartActivity;
        /// <summary>
        /// Starts false. On iOS the first navigation that has a URL only sets this flag and is
        /// otherwise ignored; every later navigation is decoded.
        /// </summary>
        protected bool iOSFirsLoad;
        private Command<WebNavigatingEventArgs> navigatingCommand;
        public Command<WebNavigatingEventArgs> NavigatingCommand
        {
            // Created once on first read and then cached; its can-execute always returns true.
            // Each navigation is decoded into a FawryResponse and sorted: code "-1" goes back,
            // code "10" goes to the home page for the stored role, and any other code only logs
            // payment events when statusCode is non-zero.
            get => navigatingCommand ?? (navigatingCommand = new Command<WebNavigatingEventArgs>(
                async (param) =>
                 {
                     if (param != null)
                     {
                         try
                         {
                             if (string.IsNullOrEmpty(param.Url))
                                 return;

                             if (Device.RuntimePlatform == "iOS" && !iOSFirsLoad)
                             {
                                 iOSFirsLoad = true;
                                 return;
                             }
                             var _Response = new FawryResponse();
                             if (Device.RuntimePlatform == "Android")
                             {
                                 // On Android every navigation that has a URL is cancelled, so the
                                 // web view stays on the generated page and the target URL is only
                                 // read for its result.
                                 param.Cancel = true;
                                 _Response = AndroidDecoding(param.Url);
                             }
                             if (Device.RuntimePlatform == "iOS" && iOSFirsLoad)
                             {
                                 _Response = iOSDecoding(param.Url);
                             }
                             if (_Response.code == "-1")//not finish  tran,back to origoinal view
                             {
                                 await NavigationService.GoBackAsync();
                                 return;
                             }
                             if (_Response.code == "10")//Success, Redirect to  home Page
                             {

                                 var _url = NavigationService.GetNavigationUriPath();
                                 // An empty role setting falls back to role 1. A non-numeric one
                                 // makes Convert.ToInt32 throw, which lands in the catch below.
                                 var _roleId = (!string.IsNullOrEmpty(SettingsService.RoleIdSetting)) ? Convert.ToInt32(SettingsService.RoleIdSetting) : 1;
                                 await NavigationHomeByRoleIdAsync(_roleId);
                                 return;

                             }
                             if (_Response.statusCode != 0)
                                 LogPaymentEvents(_Response);
                         }
                         catch (Exception e)
                         {
                             // Any failure in decoding or navigation is swallowed here and sent to
                             // the cloud log with the purchase context, so the page stays open.
                             var _CrashResult = new Dictionary<string, string>();
                             _CrashResult.Add("Fawry Navigation", "Fawry Navigation Failed");
                             _CrashResult.Add("User Id : ", SettingsService.UserIdSetting);
                             _CrashResult.Add("User Name : ", SettingsService.UserNameSetting);
                             _CrashResult.Add("User Try to buy : ", UserId);
                             _CrashResult.Add("Buy for User : ", UserId);
                             _CrashResult.Add("User Grade: ", GradeId);
                             _CrashResult.Add("User Mobile: ", Msisdn);
                             _CrashResult.Add("Product Id: ", ProductId);
                             _CrashResult.Add("Price: ", Price.ToString());
                             _CrashResult.Add("merchantCode: ", ApiConstants.FawryMerchantCode);
                             _CrashResult.Add("ScriptPlugin: ", ApiConstants.FawryScriptPlugin);
                             _cloudLogService.LogError(e, _CrashResult);
                         }


                     }
                 }
                ,
                (param) => { return true; }));
        }

        private DelegateCommand dlm;
        public DelegateCommand RetryFirstCallCommand
        {
            get => dlm;
            set
            {
                if (Equals(dlm, value))
                    return;
                dlm = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a new command on every read; running it pops this page.
        /// </summary>
        public DelegateCommand CloseCommand => new DelegateCommand(async () =>
        {
            await NavigationService.GoBackAsync();
        });
        public FawrySubscriptionPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,
            ISettingsService settingsService, ILOActivityService lOActivityService, IDialogService dialogService, IBaseUrl baseUrl, ITrackSubscriptionEvents trackEvents, ILoadingPageService lodingPageService
            , ICloudLogService cloudLogService, IEventAggregator ea, ISubscriptionService subscriptionService)
             : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            eventTracker = DependencyService.Get<IFirebaseAnalyticsService>();
            _trackEvents = trackEvents;
            _cloudLogService = cloudLogService;
            _subscriptionService = subscriptionService;
            _baseUrl = baseUrl;
            // Retry re-runs the reference request and the page build through the base class's
            // RunSafe wrapper.
            RetryFirstCallCommand = new DelegateCommand(async () =>
            {
                await RunSafe(RetryRazorFlow());
            });

        }

        /// <summary>
        /// Does nothing until a reference number already exists. It then asks the service again,
        /// which may replace the number, and rebuilds the page with FawryTemplate only, whatever
        /// the OS version. If the new request fails, the earlier number is kept and reused.
        /// </summary>
        async Task RetryRazorFlow()
        {
            var _price = $"{Price:0.00}";
            if (string.IsNullOrEmpty(RefernceNUmber) || string.IsNullOrEmpty(ProductId) || string.IsNullOrEmpty(Msisdn) || string.IsNullOrEmpty(_price))
                return;
            // ProductId and GradeId must be integer strings, because they are parsed before the
            // task reaches RunSafe.
            await RunSafe(FirtApiCall(int.Parse(ProductId), UserId, int.Parse(GradeId), Msisdn));
            if (!string.IsNullOrEmpty(RefernceNUmber))
            {
                string deviceLang = _baseUrl.Get();
                FawryModel = new FawryModel(RefernceNUmber, Msisdn, string.Empty, SettingsService.UserNameSetting
                   , ProductId, _price, deviceLang);

                var model = new FawryTemplate() { Model = FawryModel };
                var html = model.GenerateString();
                htmlWebview = new HtmlWebViewSource { Html = html };
            }


        }
        /// <summary>
        /// Runs only when all five parameters are present; otherwise no property is set and no page
        /// is built. The reference request must finish before the model is built, because the model
        /// needs RefernceNUmber.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("msisdn") && parameters.ContainsKey("GradeId") && parameters.ContainsKey("UserId")
                  && parameters.ContainsKey("ProductId") && parameters.ContainsKey("ProductPrice"))
            {
                Msisdn = parameters.GetValue<string>("msisdn");
                GradeId = parameters.GetValue<string>("GradeId");
                ProductId = parameters.GetValue<string>("ProductId");
                UserId = parameters.GetValue<string>("UserId");
                // The price arrives as text and goes through double.Parse, so a non-numeric value
                // throws here.
                Price = double.Parse(parameters.GetValue<string>("ProductPrice"));
                
             
                
                var _price = $"{Price:0.00}";
                await RunSafe(FirtApiCall(int.Parse(ProductId), UserId, int.Parse(GradeId), Msisdn));
                if (!string.IsNullOrEmpty(RefernceNUmber))
                {
                    string deviceLang = _baseUrl.Get();
                    FawryModel = new FawryModel(RefernceNUmber, Msisdn, string.Empty, SettingsService.UserNameSetting
                   , ProductId, _price, deviceLang);
                    // Keeps only the characters before the first dot, e.g. "12.4.1" gives 12 and
                    // "15.0" gives 15.
                    var _iosOSVersion = new string(_baseUrl.GetOsVersion().TakeWhile(c => c != '.').ToArray()).ParseDouble(0d);

                    string html;
                    // On iOS, version 12 and below get FawryTemplateiOS12. For example, "12.4.1"
                    // takes this branch and "13.0" takes the else branch.
                    if (Device.RuntimePlatform == "iOS" && _iosOSVersion <= 12)
                    {
                        var model = new FawryTemplateiOS12() { Model = FawryModel };
                        html = model.GenerateString();
                    }
                   
                    else
                    {
                        var model = new FawryTemplate() { Model = FawryModel };
                        html = model.GenerateString();
                    }
                    htmlWebview = new HtmlWebViewSource { Html = html };
                }


            }
        }



        /// <summary>
        /// Stores the returned reference number only when the result is non-null and its error code
        /// is 0. Any exception is swallowed, so callers judge success only by whether
        /// RefernceNUmber is set afterwards. The UserId parameter hides the property of the same
        /// name.
        /// </summary>
        protected async Task FirtApiCall(int ProductID, string UserId, int Grade, string MobileNumber)
        {
            try
            {
                var result = await _subscriptionService.FawryeInitialization(ProductID, UserId, Grade, MobileNumber);
                if (result != null)
                    if (result.Error.ErrorCode == 0)
                        RefernceNUmber = result.RefNum;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes the text after the last '/' and URL-decodes it as JSON, e.g.
        /// ".../%7B%22code%22%3A%2210%22%7D" yields code "10". The JSON must be percent-encoded so
        /// that it holds no raw '/'. Text that is not JSON throws, and the navigating command
        /// catches it.
        /// </summary>
        protected FawryResponse AndroidDecoding(string url)
        {
            var responseArr = url.Split('/');
            return JsonConvert.DeserializeObject<FawryResponse>(HttpUtility.UrlDecode(responseArr[responseArr.Length - 1]));
        }
        protected FawryResponse iOSDecoding(string url)
        {
            var responseObj = new FawryResponse();
            if (url.Contains("www.") || url.Contains("atfawry") || url.Contains("mastercard"))
                return responseObj;
            var responseArr = url.Split('/');
            responseObj = JsonConvert.DeserializeObject<FawryResponse>(HttpUtility.UrlDecode(responseArr[responseArr.Length - 1]));
            return responseObj;
        }

        /// <summary>
        /// Called only for non-zero status codes. Responses whose payment method is "PayAtFawry"
        /// are not tracked; status 200 counts as a success and any other value as a failure.
        /// </summary>
        private void LogPaymentEvents(FawryResponse model)
        {
            if (model.paymentMethod == "PayAtFawry")
                return;
            if (model.statusCode == 200)
                _trackEvents.SuccessSubscription("Subscription_Success");
            if (model.statusCode != 200)
                _trackEvents.FailSubscription("Subscription_Failed");
        }

    }


}
