/*
 * Drives a payment confirmation page. Initialize copies the transaction id, grade, user, product
 * and price from navigation parameters into request objects that later calls read. The confirm
 * command runs ConfirmPayment, which disables both commands through CanNavigate and sends the PIN
 * with SubmitAlternativePin via the subscription service. It then passes the returned status to
 * TPaySuccessCall, which shows an alert, records an analytics event and, on status 0, navigates to
 * the role's home page. The resend command follows the same pattern through
 * ResendAlternativeVerificationPin. SubmitPin, GradePurchase and ResendVerificationPin form a
 * second path through the TPay service that records the purchase before navigating.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Subscription;
using Evvotix.Services.Interfaces.TPayService;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Views.Subscription;
using Xamarin.Forms;
using Evvotix.Networking.Result;
using UsersEnum = Evvotix.Models.UserRole;

namespace Evvotix.ViewModels.Subscription
{
    /// <summary>
    /// NavigationService, DialogService, SettingsService, CanNavigate and RunSafe come from
    /// ViewModelBase. The page binds to the commands and request objects declared here.
    /// </summary>
    public class ConfirmPageViewModel : ViewModelBase
    {
         /// <summary>
         /// Shown only in the success alerts. It is set once from the ProductPrice parameter and
         /// stays 0 if Initialize did not find all its keys.
         /// </summary>
         private double _Price;
        private string userid;
        private string gradeid;
        /// <summary>
        /// Created up front so that Initialize can write transactionId into it without a null
        /// check. Its pinCode is read when the PIN is submitted, and the whole object is the body
        /// of the TPay ConfirmPayment call.
        /// </summary>
        private ConfirmPaymentRequest _ConfirmPaymentRequest=new ConfirmPaymentRequest();
        /// <summary>
        /// Overwritten by both TPay calls, SubmitPin and ResendVerificationPin, so it holds
        /// whichever of those results arrived last.
        /// </summary>
        private ConfirmPaymentSuccessResponse _response= new ConfirmPaymentSuccessResponse();
        /// <summary>
        /// Receives the same transactionId as ConfirmPaymentRequestObj in Initialize. It is the
        /// body of the TPay resend call.
        /// </summary>
        private ResendVerificationPin _ResendVerificationPin= new ResendVerificationPin();
        private readonly ITrackSubscriptionEvents _trackEvents;
        private ITPayService _tPayService;
         private ISubscriptionService _subscriptionService;
        private ICloudLogService _logService;
        private DelegateCommand _confirmPaymentCommand;
        private DelegateCommand _resendVerificationPinCommand;
        /// <summary>
        /// Pre-created for the same reason as the request fields. It carries ProductID from
        /// Initialize, and SubmitPin adds Grade, UserId and TransactionId before it is sent to the
        /// subscription service.
        /// </summary>
        private GradePurchase _gradePurchase= new GradePurchase();
 
        public ConfirmPaymentRequest ConfirmPaymentRequestObj
        {
            get => _ConfirmPaymentRequest;
            set
            {
                // Skips values equal to the current one, including the same reference, so bindings
                // are notified only on a real change; the setters below follow the same pattern.
                if (Equals(_ConfirmPaymentRequest, value))
                    return;
                SetProperty(ref _ConfirmPaymentRequest, value);
            }
        }
        public ConfirmPaymentSuccessResponse Response
        {
            get => _response;
            set
            {
                if (Equals(_response, value))
                    return;
                SetProperty(ref _response, value);
            }
        }
        public ResendVerificationPin ResendVerificationPinObj
        {
            get => _ResendVerificationPin;
            set
            {
                if (Equals(_ResendVerificationPin, value))
                    return;
                SetProperty(ref _ResendVerificationPin, value);
            }
        }
          public GradePurchase gradePurchase
        {
            get => _gradePurchase;
            set
            {
                if (Equals(_gradePurchase, value))
                    return;
                SetProperty(ref _gradePurchase, value);
            }
        }
        public double Price
        {
            get => _Price;
            set
            {
                if (_Price.Equals(value))
                    return;
                SetProperty(ref _Price, value);
            }
        }
        public string UserId
        {
            get => userid;
            set
            {
                if (userid == value)
                    return;
                this.SetProperty(ref userid, value, nameof(UserId));
            }
        }
        public string GradeId
        {
            get => gradeid;
            set
            {
                if (gradeid == value)
                    return;
                this.SetProperty(ref gradeid, value, nameof(GradeId));
            }
        }
        /// <summary>
        /// The three service properties raise PropertyChanged when replaced. The constructor
        /// assigns all three, and the calls below use them directly.
        /// </summary>
        public ITPayService _ITPayService
        {
            get => _tPayService;
            set
            {
                if (Equals(_tPayService, value))
                    return;
                _tPayService = value;
                OnPropertyChanged();
            }
        }

        public ISubscriptionService _ISubscriptionService
        {
            get => _subscriptionService;
            set
            {
                if (Equals(_subscriptionService, value))
                    return;
                _subscriptionService = value;
                OnPropertyChanged();
            }
        }
        
        public ICloudLogService _cloudLogService
        {
            get => _logService;
            set
            {
                if (Equals(_logService, value))
                    return;
                _logService = value;
                OnPropertyChanged();
            }
        }
                public DelegateCommand ConfirmPaymentCommand
        {
            get => _confirmPaymentCommand;
            set
            {
                if (Equals(_confirmPaymentCommand, value))
                    return;
                _confirmPaymentCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand ResendVerificationPinCommand
        {
            get => _resendVerificationPinCommand;
            set
            {
                if (Equals(_resendVerificationPinCommand, value))
                    return;
                _resendVerificationPinCommand = value;
                OnPropertyChanged();
            }
        }
        public ConfirmPageViewModel(INavigationService navigationService
                , IPageDialogService pageDialogService
            , IUserDialogs pageDialog, ISettingsService settingsService
            , IDialogService dialogService
            , ILoadingPageService lodingPageService,ITPayService iTPayService,ICloudLogService cloudLogService 
            ,ITrackSubscriptionEvents trackEvents, ISubscriptionService subscriptionService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _trackEvents = trackEvents;
              _ITPayService=iTPayService;
             _cloudLogService = cloudLogService;
              _ISubscriptionService = subscriptionService;
            // ObservesCanExecute makes CanExecute return CanNavigate and re-queries it whenever
            // CanNavigate raises change notification. Both commands therefore stay disabled while
            // either operation is running.
            ConfirmPaymentCommand = new DelegateCommand(async () =>
            {
                await ConfirmPayment();
            }).ObservesCanExecute(() => CanNavigate);
              ResendVerificationPinCommand = new DelegateCommand(async () =>
            {
                await ResendPin();
            }).ObservesCanExecute(() => CanNavigate);
        }
          /// <summary>
          /// Entry point of ConfirmPaymentCommand. Clearing CanNavigate first disables both
          /// commands, so a second tap cannot send the PIN again while the request is in flight.
          /// </summary>
          private async Task ConfirmPayment()
        {
              try
            {
          
            CanNavigate = false;
                await RunSafe(SubmitAlternativePin());
               // Restores both commands once RunSafe has completed.
               CanNavigate = true;
                }
            catch (Exception ex)
            {
                // Re-enables the commands when the await throws, then logs the exception with the
                // stored user id instead of rethrowing it.
                CanNavigate = true;
                var properties = new Dictionary<string, string>
                    {
                        {"ConfirmPayment ConfirmPageViewModel", ex.ToString() },
                        { "UserId : ", this.SettingsService.UserIdSetting}
                    };
                this._cloudLogService.LogError(ex, properties);
               
            }
        }
         /// <summary>
         /// Sends the PIN through the subscription service, not the TPay service. A null response
         /// ends here with no message and no analytics event. Any nonzero ErrorCode shows a
         /// generic failure alert and is tracked as a failed subscription.
         /// </summary>
         private async Task SubmitAlternativePin()
        {
            try
            {
                // An empty GradeId or ProductID becomes 0; otherwise int.Parse is used. For
                // example, "7" gives 7, while a non-numeric value throws FormatException, which
                // the catch below records as a failed subscription and logs.
                LMS_ConfirmPaymentRequest confirmPayRequest= new LMS_ConfirmPaymentRequest()
                {
                    PinCode=ConfirmPaymentRequestObj.pinCode,
                    TransactionId=ConfirmPaymentRequestObj.transactionId,
                    Grade=string.IsNullOrEmpty(GradeId)?0:int.Parse(GradeId),
                    ProductID=string.IsNullOrEmpty(gradePurchase.ProductID)?0:int.Parse(gradePurchase.ProductID),
                    UserId=UserId
                };
              // The result has two levels: Error.ErrorCode for the call, and
              // ConfirmPayment.operationStatusCode for the payment. The status code is examined
              // only when ErrorCode is 0.
              LMS_ConfirmPaymentDTO response = await _ISubscriptionService.ConfirmPaymentTransactionDCB(confirmPayRequest);
              if (response is null)
                    return;
                if (response.Error.ErrorCode != 0)
                {
                    TrackFailedSubscription();
                    await DialogService.DisplayAlertAsync(
                                        "عذرًا ، عملية غير ناجحة", "يوجد خطا في عملية الدفع حاول وقت اخر",
                                        "حسنًا");
                    return;
                }
                if (response.Error.ErrorCode==0)
                {
                  await TPaySuccessCall(response.ConfirmPayment.operationStatusCode,response.ConfirmPayment.errorMessage);
               }
            }
            catch (Exception ex)
            {
               // Records a failure for any exception in this method, including one thrown while
               // TPaySuccessCall shows alerts or navigates.
               TrackFailedSubscription();
                var properties = new Dictionary<string, string>
                    {
                        {"SubmitPin ConfirmPageViewModel", ex.ToString() },
                        { "UserId : ", this.SettingsService.UserIdSetting}
                    };
                this._cloudLogService.LogError(ex, properties);

            }
        }
        /// <summary>
        /// Turns the status code from the subscription service into user feedback. Status 0 means
        /// success: a success event, an alert quoting Price, then NavigateBack for the stored role.
        /// Each known TPay error code gets its own message and a failure event. Unlike SubmitPin,
        /// no GradePurchase call is made here.
        /// </summary>
        private async Task TPaySuccessCall(int operationStatusCode,string errorMessage)
        {
                if (operationStatusCode == 0)
                {
                              TrackSuccessSubscription();
                             await DialogService.DisplayAlertAsync("",
                                       " تم الإشتراك بنجاح وخصم" + this.Price.ToString() + " جنيه من رصيدك",
                                       "حسنًا");
                            // Convert.ToInt32 turns a null RoleIdSetting into 0 and throws
                            // FormatException on non-numeric text. The resulting role picks the
                            // destination page in NavigateBack.
                            int role = Convert.ToInt32(SettingsService.RoleIdSetting);
                               await NavigateBack(role);
                              // Returns so that the error checks below are not evaluated after a
                              // success.
                              return;
                            
                }
                /////insufficeint balance 
                 if (operationStatusCode == (int)TPayErrorCodesEnum.insufficient_balance)
                {
                        TrackFailedSubscription();
                         await DialogService.DisplayAlertAsync(
                                        "", "عذرًا ، ليس لديك رصيد كافٍ",
                                        "حسنًا");
                }
                /// wrong pin code 
                 else if (operationStatusCode == (int)TPayErrorCodesEnum.wrong_pin_code)
                {
                       TrackFailedSubscription();
                        await DialogService.DisplayAlertAsync("",
                                        "عذرًا ، رمز التحقق غير صالح",
                                        "حسنًا");
                }
                 /// company not allowed 
                 else if (operationStatusCode == (int)TPayErrorCodesEnum.companies_not_allowed)
                {
                      TrackFailedSubscription();
                         await DialogService.DisplayAlertAsync(
                                        "", "عذرًا ،  لا يمكن استخدام خط شركات",
                                        "حسنًا");
                }
                 /// Pin code expired
                 else if (operationStatusCode == (int)TPayErrorCodesEnum.pin_code_expired)
                {
                       TrackFailedSubscription();
                         await DialogService.DisplayAlertAsync(
                                        "", "عذرًا ، انتهت مدة رمز التحقق.",
                                        "حسنًا");
                }
                   else if (operationStatusCode != (int)TPayErrorCodesEnum.success)
                {
                   // Reached for any code not matched above other than success. It shows the
                   // generic failure alert.
                   TrackFailedSubscription();
                      await DialogService.DisplayAlertAsync(
                                        "عذرًا ، عملية غير ناجحة", "يوجد خطا في عملية الدفع حاول وقت اخر",
                                        "حسنًا");  

                }

        }


         /// <summary>
         /// TPay path. It sends ConfirmPaymentRequestObj straight to the TPay service and, on
         /// success, records the purchase through GradePurchase, which does the navigation.
         /// Failures use the same per-code messages as TPaySuccessCall, except that the final
         /// branch shows the server's ErrorMessage instead of the generic text.
         /// </summary>
         private async Task SubmitPin()
        {
            try
            {
               Response = await _ITPayService.ConfirmPayment(ConfirmPaymentRequestObj);
                if (Response.operationStatusCode == (int) TPayErrorCodesEnum.success)
                {
                    await DialogService.DisplayAlertAsync("",
                                       " تم الإشتراك بنجاح وخصم" + this.Price.ToString() + " جنيه من رصيدك",
                                       "حسنًا");
                     
                     int role = Convert.ToInt32(SettingsService.RoleIdSetting);
                   
                    // Filled before GradePurchase because that method sends this object; ProductID
                    // was already set in Initialize.
                    gradePurchase.Grade = GradeId;
                     gradePurchase.UserId = UserId;
                     gradePurchase.TransactionId = ConfirmPaymentRequestObj.transactionId.ToString();
                       // Tracked before the purchase is recorded, so a later GradePurchase error
                       // still leaves a success event.
                       TrackSuccessSubscription();
                    await GradePurchase(role);
                }
                else
                {
                    /////insufficeint balance 
                    if (Response.operationStatusCode == (int) TPayErrorCodesEnum.insufficient_balance)
                    {
                        TrackFailedSubscription();
                         await DialogService.DisplayAlertAsync(
                                        "", "عذرًا ، ليس لديك رصيد كافٍ",
                                        "حسنًا");
                    }
                    /// wrong pin code 
                    else if (Response.operationStatusCode == (int) TPayErrorCodesEnum.wrong_pin_code)
                    {
                       TrackFailedSubscription();
                        await DialogService.DisplayAlertAsync("",
                                        "عذرًا ، رمز التحقق غير صالح",
                                        "حسنًا");
                    }
                    /// company not allowed 
                    else if (Response.operationStatusCode == (int) TPayErrorCodesEnum.companies_not_allowed)
                    {
                       TrackFailedSubscription();
                         await DialogService.DisplayAlertAsync(
                                        "", "عذرًا ،  لا يمكن استخدام خط شركات",
                                        "حسنًا");
                    }
                    /// Pin code expired
                    else if (Response.operationStatusCode == (int) TPayErrorCodesEnum.pin_code_expired)
                    {
                        TrackFailedSubscription();
                         await DialogService.DisplayAlertAsync(
                                        "", "عذرًا ، انتهت مدة رمز التحقق.",
                                        "حسنًا");
                    }
                      else if (Response.operationStatusCode != (int) TPayErrorCodesEnum.success)
                     {
                         TrackFailedSubscription();
                      await DialogService.DisplayAlertAsync(
                                        "عذرًا ، عملية غير ناجحة", this.Response.ErrorMessage,
                                        "حسنًا");  

                     }


                }
            }
            catch (Exception ex)
            {
                var properties = new Dictionary<string, string>
                    {
                        {"SubmitPin ConfirmPageViewModel", ex.ToString() },
                        { "UserId : ", this.SettingsService.UserIdSetting}
                    };
                 // Any exception, including one from a null Response, is recorded as a failure and
                 // logged; the user sees no alert.
                 TrackFailedSubscription();
                this._cloudLogService.LogError(ex, properties);

            }
        }
        /// <summary>
        /// Records the purchase through the subscription service. It navigates home only when
        /// ErrorCode is 0; otherwise it shows an error alert and stays on the page.
        /// </summary>
        private async Task GradePurchase(int role)
        {
            try
            {
                var response= await _ISubscriptionService.GradePurchase(gradePurchase);
                if (response.ErrorCode == 0)
                {
                    await NavigateBack(role);
                }
                else
                {
                     await DialogService.DisplayAlertAsync(
                                        string.Empty, "حدث خطأ .. يرجي المحاولة لاحقاً",
                                        "حسنًا");
                }
            }
            catch (Exception ex)
            {

                // Logs YearIdSetting from settings under "Grade", which is separate from the
                // GradeId received in Initialize.
                var properties = new Dictionary<string, string>
                        {
                            {"GradePurchase", ex.ToString()},
                            { "UserId : ", this.SettingsService.UserIdSetting},
                            { "Grade", this.SettingsService.YearIdSetting}
                        };
                 
                
                this._cloudLogService.LogError(ex, properties);
                
            }
        }
         /// <summary>
         /// A leading slash makes Prism navigation absolute, replacing the navigation stack with
         /// the role's home tab page. Student and User share the student page, and a role matching
         /// no case leaves the user on this page.
         /// </summary>
         private async Task NavigateBack(int role)
        {
              switch (role)
                            {
                                case (int) UsersEnum.Student:
                                    await NavigationService.NavigateAsync("/NavigationPage/StudentHomeTabPage");
                                    break;
                                case (int) UsersEnum.Parent:
                                    await NavigationService.NavigateAsync("/NavigationPage/ParentHomeTabPage");
                                    break;
                                case (int) UsersEnum.Teacher:
                                    await NavigationService.NavigateAsync("/NavigationPage/TeacherHomeTabPage");
                                     break;
                                 case (int) UsersEnum.User:
                                    await NavigationService.NavigateAsync("/NavigationPage/StudentHomeTabPage");
                                    break;
                            }
        }
        /// <summary>
        /// Entry point of ResendVerificationPinCommand. It disables both commands while
        /// ResendAlternativeVerificationPin runs through RunSafe.
        /// </summary>
        private async Task ResendPin()
        {
              try
            {
          
            CanNavigate = false;
              await RunSafe(ResendAlternativeVerificationPin());
              CanNavigate = true;
                }
            catch (Exception ex)
            {
                // Only logs; no alert is shown and no analytics event is recorded for a resend
                // failure.
                var properties = new Dictionary<string, string>
                    {
                        {"ResendPin ConfirmPageViewModel", ex.ToString() },
                        { "UserId : ", this.SettingsService.UserIdSetting}
                    };
                this._cloudLogService.LogError(ex, properties);
               
            }
        }

         /// <summary>
         /// Asks the subscription service to send a new PIN for the same transaction, grade,
         /// product and user as the confirm request. The int.Parse calls can throw here, and with
         /// no local catch the exception leaves this method.
         /// </summary>
         private async Task ResendAlternativeVerificationPin()
        {
            LMS_ResendPinCodeRequest resendPinCode = new LMS_ResendPinCodeRequest()
                                    {
                                        Language="2",
                                        TransactionId=ConfirmPaymentRequestObj.transactionId,
                                        Grade=string.IsNullOrEmpty(GradeId)?0:int.Parse(GradeId),
                                        ProductID=string.IsNullOrEmpty(gradePurchase.ProductID)?0:int.Parse(gradePurchase.ProductID),
                                        UserId=UserId
                                    };

                Result<LMS_ResendPinCodeDTO> response = await _ISubscriptionService.ResendPinCodeDCB(resendPinCode);
                // A null result ends the resend with no message.
                if (response is null)
                    return;

                // Alerts appear only for a Success result with ErrorCode 0, and then only for the
                // success and not_success codes. Every other outcome, including a failed result,
                // is silent.
                if (response.ResultType == Networking.Result.ResultType.Success)
                {
                    if (response.Data.Error.ErrorCode == 0)
                    {
                        if (response.Data.Resend.operationStatusCode == (int)TPayErrorCodesEnum.success)
                        {
                            await DialogService.DisplayAlertAsync("",
                                        "تم إرسال الكود بنجاح",
                                        "حسنًا");
                        }

                         if (response.Data.Resend.operationStatusCode == (int)TPayErrorCodesEnum.not_success)
                        {
                            await DialogService.DisplayAlertAsync("",
                                        " حاول وقت اخر عذرًا ، عملية غير ناجحة",
                                        "حسنًا");
                        }
                        
                    }
                }

        }
         /// <summary>
         /// TPay counterpart of ResendAlternativeVerificationPin. It sends
         /// ResendVerificationPinObj, stores the reply in Response and shows an alert only on
         /// success; other codes are silent and exceptions are logged.
         /// </summary>
         private async Task ResendVerificationPin()
        {
            try
            {
               Response = await _ITPayService.ResendConfirmationPin(ResendVerificationPinObj);
                if (Response.operationStatusCode == (int) TPayErrorCodesEnum.success)
                {
                    await DialogService.DisplayAlertAsync("",
                                        "تم إرسال الكود بنجاح",
                                        "حسنًا");

                }
            }
            catch (Exception ex)
            {
                var properties = new Dictionary<string, string>
                    {
                        {"ResendPin ConfirmPageViewModel", ex.ToString() },
                        { "UserId : ", this.SettingsService.UserIdSetting}
                    };
                this._cloudLogService.LogError(ex, properties);

            }
        }

           /// <summary>
           /// Success and failure are reported with fixed event names, so every outcome branch
           /// above produces the same two event kinds.
           /// </summary>
           private void TrackSuccessSubscription()
     { _trackEvents.SuccessSubscription("Subscription_Success");

     }

      private void TrackFailedSubscription()
     {

         _trackEvents.FailSubscription("Subscription_Failed");
     }

        /// <summary>
        /// Requires all seven keys. If any key is missing nothing is copied, so the requests keep
        /// null ids, Price stays 0, and a later submit sends Grade and ProductID as 0.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("TransactionId")
                && parameters.ContainsKey("msisdn")
                && parameters.ContainsKey("VerificationMethod")
                 && parameters.ContainsKey("GradeId")
                 && parameters.ContainsKey("UserId")
                 && parameters.ContainsKey("ProductId")
                 && parameters.ContainsKey("ProductPrice")
            )
            {
                 // The one transaction id goes into both request objects, so confirm and TPay
                 // resend refer to the same transaction.
                 var transactionId =  parameters.GetValue<string>("TransactionId");
                 ConfirmPaymentRequestObj.transactionId=  transactionId;
                 ResendVerificationPinObj.transactionId= transactionId;
                  gradePurchase.ProductID= parameters.GetValue<string>("ProductId");
                GradeId= parameters.GetValue<string>("GradeId");
                UserId = parameters.GetValue<string>("UserId");
                 // Price is shown only in the success alerts and is not sent with any request.
                 Price = parameters.GetValue<double>("ProductPrice");

            }
            
            
        }
    }
}
