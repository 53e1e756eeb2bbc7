/*
 * Backs a subscription checkout page where the user picks a payment type, a payment option and a
 * mobile operator, then buys through one of three commands. The selection commands record the
 * choice in SelectedPayment or SelectedPaymentOption and mark it in the matching child view model,
 * while the operator picker writes a combined code into SubscriptionBaseViewModel. Each buy
 * command clears CanNavigate, validates SubscriptionBaseViewModel, and then runs its purchase
 * path. The carrier-billing path calls the subscription service and, on pending verification,
 * navigates to a confirmation page. The FawryCommand path navigates straight to its own page, and
 * the wallet path calls the TPay service. GradeId and UserId come from navigation parameters in
 * Initialize and are forwarded to the next page, so they are only populated when the page was
 * opened with both keys.
 */
using Essential.HelperServices;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services.Dialogs;
using Prism.Services;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Subscription;
using Evvotix.Services.Interfaces.TPayService;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.Services.Interfaces;
using Evvotix.Views;
using Evvotix.Views.Subscription;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Acr.UserDialogs;
using System.Windows.Input;
using Prism.Common;


namespace Evvotix.ViewModels.Subscription
{
    public class SubscriptionPageViewModel : ViewModelBase
    {
        #region Private Properties
        /// <summary>
        /// Receives the subscription-request analytics event that both the carrier-billing and
        /// FawryCommand paths send before they navigate.
        /// </summary>
        private ITrackSubscriptionEvents _trackEvents;
        private bool _failToLoad;
        private bool _subscribedAlready;
        private bool _loaded;
        private bool _fawryEnabled;
        private bool _tPayEnabled;
        private ISubscriptionService _subscriptionService;
        private ITPayService _tPayService;
        /// <summary>
        /// Assigned from the constructor's ICloudLogService argument.
        /// </summary>
        protected ICloudLogService _cloudLogService { get; }
        /// <summary>
        /// Filled from the constructor's second ISettingsService argument; the first one goes to
        /// the base class.
        /// </summary>
        protected ISettingsService _settingService { get; }


        /// <summary>
        /// Holds the form state that the purchase paths read: mobile number, operator code, the
        /// IsOneTimeDCB flag and ValidateProperties.
        /// </summary>
        SubscriptionBaseViewModel subscriptionBaseViewModel;
        /// <summary>
        /// Backing list for Images, filled once in the constructor.
        /// </summary>
        List<EWalletImages> _EWalletImages;
        PaymentTypesViewModel paymentTypesViewModel;
        PaymentOptionViewModel paymentOptionViewModel;
        MobileNetworkViewModel mobileNetworkViewModel;
        bool enableSelection;
        private PaymentTypeEnumViewModel paymentEnum;
        string userid;
        string gradeid;
        ICommand selectPaymentCommand;
        ICommand selectPaymentOptionCommand;
        private DelegateCommand walletBuyCommand;
        private DelegateCommand directBillingBuyCommand;
        private DelegateCommand fawryCommand;
        private IRemoteConfigurationService remoteConfigService;


        private DelegateCommand retryFirstCallCommand;



        #endregion



        #region Public Properties

        public bool FailToLoad
        {
            get
            {
                return _failToLoad;
            }
            set
            {
                if (_failToLoad == value)
                {
                    return;
                }

                SetProperty(ref _failToLoad, value);
            }
        }
        public bool SubscribedAlready
        {
            get
            {
                return _subscribedAlready;
            }
            set
            {
                if (_subscribedAlready == value)
                {
                    return;
                }

                SetProperty(ref _subscribedAlready, value);
            }
        }
        public bool Loaded
        {
            get
            {
                return _loaded;
            }
            set
            {
                if (_loaded == value)
                {
                    return;
                }

                SetProperty(ref _loaded, value);
            }
        }
        public bool FawryEnabled
        {
            get
            {
                return _fawryEnabled;
            }

            set
            {
                if (_fawryEnabled == value)
                {
                    return;
                }

                _fawryEnabled = value;
                RaisePropertyChanged();
            }
        }
        public bool TPayEnabled
        {
            get
            {
                return _tPayEnabled;
            }

            set
            {
                if (_tPayEnabled == value)
                {
                    return;
                }

                _tPayEnabled = value;
                RaisePropertyChanged();
            }
        }

        public SubscriptionBaseViewModel SubscriptionBaseViewModel
        {
            get => subscriptionBaseViewModel;
            set
            {
                if (Equals(subscriptionBaseViewModel, value))
                    return;

                subscriptionBaseViewModel = value;
                // OperatorsChangedCommand builds a new command on every read, so raising its
                // change here makes bindings fetch a fresh command whenever the form object is
                // replaced.
                OnPropertyChanged(nameof(OperatorsChangedCommand));
                RaisePropertyChanged();
            }
        }

        public List<EWalletImages> Images
        {
            get => _EWalletImages;
            set
            {
                // Compares through the Images getter, which returns the same field, so an
                // unchanged list raises no notification.
                if (Equals(Images, value))
                    return;

                _EWalletImages = value;
                RaisePropertyChanged();
            }
        }

        public PaymentTypesViewModel PaymentTypesViewModel
        {
            get => paymentTypesViewModel;
            set
            {
                if (Equals(paymentTypesViewModel, value))
                    return;

                paymentTypesViewModel = value;
                RaisePropertyChanged();
            }
        }
        public PaymentOptionViewModel PaymentOptionViewModel
        {
            get => paymentOptionViewModel;
            set
            {
                if (Equals(paymentOptionViewModel, value))
                    return;

                paymentOptionViewModel = value;
                RaisePropertyChanged();
            }
        }
        public MobileNetworkViewModel MobileNetworkViewModel
        {
            get => mobileNetworkViewModel;
            set
            {
                if (Equals(mobileNetworkViewModel, value))
                    return;

                mobileNetworkViewModel = value;
                RaisePropertyChanged();
            }
        }
        public bool EnableSelection
        {
            get => enableSelection;
            set
            {
                if (enableSelection == value)
                    return;
                enableSelection = value;
                RaisePropertyChanged();
            }
        }
        public PaymentTypeEnumViewModel PaymentEnum
        {
            get => paymentEnum;
            set
            {
                if (Equals(paymentEnum, value))
                    return;

                paymentEnum = value;
                RaisePropertyChanged();
            }
        }
        public string UserId
        {
            get => userid;
            set
            {
                // Ordinal comparison treats two nulls as equal, so clearing an already-null id
                // raises nothing.
                if (string.Equals(userid, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref userid, value);
            }
        }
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
        public ICommand SelectPaymentCommand
        {
            get => selectPaymentCommand;
            set
            {
                if (Equals(selectPaymentCommand, value))
                    return;

                selectPaymentCommand = value;
                OnPropertyChanged(nameof(SelectPaymentCommand));
            }
        }
        public ICommand SelectPaymentOptionCommand
        {
            get => selectPaymentOptionCommand;
            set
            {
                if (Equals(selectPaymentOptionCommand, value))
                    return;

                selectPaymentOptionCommand = value;
                OnPropertyChanged(nameof(SelectPaymentOptionCommand));
            }
        }
        public DelegateCommand<object> OperatorsChangedCommand
        {
            get
            {
                // Each read returns a new command instance, and each instance wraps
                // OperatorsChangedMethod.
                return new DelegateCommand<object>(OperatorsChangedMethod);
            }
        }
        public DelegateCommand WalletBuyCommand
        {
            get => walletBuyCommand;
            set
            {
                if (Equals(walletBuyCommand, value))
                    return;

                walletBuyCommand = value;
                OnPropertyChanged(nameof(WalletBuyCommand));
            }
        }
        public DelegateCommand DirectBillingBuyCommand
        {
            get => directBillingBuyCommand;
            set
            {
                if (Equals(directBillingBuyCommand, value))
                    return;

                directBillingBuyCommand = value;
                OnPropertyChanged(nameof(DirectBillingBuyCommand));
            }
        }
        public DelegateCommand FawryCommand
        {
            get => fawryCommand;
            set
            {
                if (Equals(fawryCommand, value))
                    return;

                fawryCommand = value;
                OnPropertyChanged(nameof(FawryCommand));
            }
        }
        /// <summary>
        /// Public property despite the underscore name; bound pages are notified when it is
        /// replaced.
        /// </summary>
        public IRemoteConfigurationService _remoteConfigurationService
        {
            get => remoteConfigService;
            set
            {
                if (Equals(remoteConfigService, value))
                    return;

                remoteConfigService = value;
                OnPropertyChanged(nameof(_remoteConfigurationService));
            }
        }
        /// <summary>
        /// Re-runs FirtApiCall through RunSafe, the same call Initialize makes when the page opens.
        /// </summary>
        public DelegateCommand RetryFirstCallCommand
        {
            get => retryFirstCallCommand;
            set
            {
                if (Equals(retryFirstCallCommand, value))
                    return;

                retryFirstCallCommand = value;
                OnPropertyChanged(nameof(RetryFirstCallCommand));
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Receives ISettingsService twice: settingsService is passed to the base class and
        /// settingService is stored locally.
        /// </summary>
        public SubscriptionPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            ITrackSubscriptionEvents trackEvent,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IDialogService dialogService,
            ISettingsService settingService,
            ILoadingPageService loadingdialogService,
            ISubscriptionService subscriptionService,
            ITPayService tPayService,
            ICloudLogService cloudLogService,
            IRemoteConfigurationService remoteConfigurationService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {
            // Builds a fixed list of 20 image file names for Images; only the Source of each entry
            // is set.
            Images = new List<EWalletImages>()
            {
                new EWalletImages{Source = "AAIBmPay.png"},
                new EWalletImages{Source = "ABKWallet.jpg"},
                new EWalletImages{Source = "ADIB3altayer.jpg"},
                new EWalletImages{Source = "AlexBankMa7fazty.jpg"},
                new EWalletImages{Source = "BankiWallet.jpg"},
                new EWalletImages{Source = "BLOMWallet.jpg"},
                new EWalletImages{Source = "BMWallet.jpg"},
                new EWalletImages{Source = "CIBSmartWallet.jpg"},
                new EWalletImages{Source = "EBEEBE.jpg"},
                new EWalletImages{Source = "EtisalatCash.png"},
                new EWalletImages{Source = "Floussy.jpg"},
                new EWalletImages{Source = "NBEphonecash.jpg"},
                new EWalletImages{Source = "NBKWallet.jpg"},
                new EWalletImages{Source = "OrangeMoney.jpg"},
                new EWalletImages{Source = "QaheraCash.jpg"},
                new EWalletImages{Source = "QNBWallet.jpg"},
                new EWalletImages{Source = "SCBWallet.jpg"},
                new EWalletImages{Source = "UBWallet.jpg"},
                new EWalletImages{Source = "VodafoneCash.jpg"},
                new EWalletImages{Source = "WEWallet.jpg"},
            };

            _subscriptionService = subscriptionService;
            _tPayService = tPayService;
            _cloudLogService = cloudLogService;
            _settingService = settingService;
            _trackEvents = trackEvent;
            SubscriptionBaseViewModel = new SubscriptionBaseViewModel();
            PaymentTypesViewModel = new PaymentTypesViewModel();
            PaymentOptionViewModel = new PaymentOptionViewModel();
            MobileNetworkViewModel = new MobileNetworkViewModel();
            // Uses the Xamarin.Forms Command<T>, whose parameter is typed as PaymentTypes. The
            // same applies to the option command below.
            SelectPaymentCommand = new Command<PaymentTypes>((PaymentTypes item) =>
            {

                SelectPaymentItem(item);
            });

            SelectPaymentOptionCommand = new Command<PaymentOption>((PaymentOption item) =>
            {
                SelectPaymentOptionItem(item);
            });
            // ObservesCanExecute ties all three buy commands to CanNavigate. When a purchase sets
            // CanNavigate to false, every buy button is disabled until it is reset.
            WalletBuyCommand = new DelegateCommand(async () => await ExcuteWalletPruchase()).ObservesCanExecute(() => CanNavigate);
            DirectBillingBuyCommand = new DelegateCommand(async () => await ExcuteDirectBillingPruchase()).ObservesCanExecute(() => CanNavigate);
            FawryCommand = new DelegateCommand(async () => await ExcuteFawryPruchase()).ObservesCanExecute(() => CanNavigate);
            // This command has no CanExecute tie, so a retry can start while another call is
            // running.
            RetryFirstCallCommand = new DelegateCommand(async () => await RunSafe(FirtApiCall()));
            _remoteConfigurationService = remoteConfigurationService;

        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Ignores null items. Otherwise it enables selection, stores the item, and lets
        /// PaymentTypesViewModel mark it as chosen.
        /// </summary>
        void SelectPaymentItem(PaymentTypes item)
        {
            if (item != null)
            {
                EnableSelection = true;
                SelectedPayment = item;
                // IsOneTimeDCB is true only for PaymentTypeId 1; every other id sets it to false.
                SubscriptionBaseViewModel.IsOneTimeDCB = item.PaymentTypeId == 1 ? true : false;
                PaymentTypesViewModel.SelectChoiceItem(item);
            }
        }
        /// <summary>
        /// Stores a non-null option as SelectedPaymentOption, which supplies the product name,
        /// price and id to every purchase path, then marks it in PaymentOptionViewModel.
        /// </summary>
        void SelectPaymentOptionItem(PaymentOption item)
        {
            if (item != null)
            {
                SelectedPaymentOption = item;

                PaymentOptionViewModel.SelectChoiceItem(item);

            }
        }
        /// <summary>
        /// Expects a MobileNetworkCode; any other non-null argument throws on the cast.
        /// </summary>
        void OperatorsChangedMethod(object obj)
        {
            if (obj != null)
            {
                var item = (MobileNetworkCode)obj;
                // Joins MCC and MNC with no separator, so MCC "602" and MNC "01" become "60201".
                SubscriptionBaseViewModel.OperatorCode = string.Format("{0}{1}", item.MCC, item.MNC);

            }
        }
        /// <summary>
        /// The override is async void, so the navigation framework does not wait for the first API
        /// call to finish.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            // Both keys must be present; if either is missing, GradeId and UserId keep their
            // previous values, null on a new page.
            if (parameters.ContainsKey("GradeId") && parameters.ContainsKey("UserId"))
            {
                var path = NavigationService.GetNavigationUriPath();
                GradeId = parameters.GetValue<string>("GradeId");
                UserId = parameters.GetValue<string>("UserId");
            }


            // Runs whether or not the ids were found.
            await RunSafe(FirtApiCall());
        }
        protected async Task FirtApiCall()
        {
        }
        /// <summary>
        /// CanNavigate stays false for the whole await, which blocks a second tap from starting
        /// another payment. Failed validation skips the call but still re-enables the buttons.
        /// </summary>
        private async Task ExcuteDirectBillingPruchase()
        {
            CanNavigate = false;
            if (SubscriptionBaseViewModel.ValidateProperties())
            {
                await RunSafe(OneTimePaymentDCB());
            }
            CanNavigate = true;
        }
        /// <summary>
        /// Reads SelectedPaymentOption without a null check, so a payment option must already have
        /// been selected.
        /// </summary>
        private async Task OneTimePaymentDCB()
        {
            // language is fixed at 2 for this request.
            OneTimePaymentDCBDTO oneTimePaymentDCBDTO = new OneTimePaymentDCBDTO
            {
                productName = SelectedPaymentOption.ProductName,
                productPrice = SelectedPaymentOption.ProductPrice,
                msisdn = $"{"2"}{SubscriptionBaseViewModel.MobileNumber}",
                operatorCode = SubscriptionBaseViewModel.OperatorCode,
                orderInfo = $"{DateTime.Now.ToString("yyyyMMddHH:mm:ss")}:{UserId}",
                language = 2

            };
            var result = await _subscriptionService.OneTimePaymentTransactionDCB(oneTimePaymentDCBDTO);
            // A null service result ends the purchase with no dialog.
            if (result == null)
            {
                return;
            }

            // Only NoError reaches the status checks; any other error code ends the method without
            // showing anything.
            if (result.Error.ErrorCode == ErrorCode.NoError)
            {

                // On PendingVerification, the request is logged as an analytics event and the
                // transaction details are forwarded for verification.
                if (result.OneTimePaymen.operationStatusCode == PaymentOperationStatusEnum.PendingVerification)
                {
                    _trackEvents.InitialSubscription("TPay", SelectedPaymentOption.ProductPrice.ToString(), SubscriptionBaseViewModel.OperatorCode, "Subscribe_Request");
                    NavigationParameters parameters = new NavigationParameters();
                    // The confirmation page gets the transaction id, the msisdn echoed by the
                    // service, the verification method, both ids and the selected product.
                    parameters.Add("TransactionId", result.OneTimePaymen.transactionId);
                    parameters.Add("msisdn", result.OneTimePaymen.msisdn);
                    parameters.Add("VerificationMethod", result.OneTimePaymen.verificationMethod);
                    parameters.Add("GradeId", GradeId);
                    parameters.Add("UserId", UserId);
                    parameters.Add("ProductId", SelectedPaymentOption.ProductID);
                    parameters.Add("ProductPrice", SelectedPaymentOption.ProductPrice);

                    await NavigationService.NavigateAsync("ConfirmPage", parameters);
                }

                else if (result.OneTimePaymen.operationStatusCode == PaymentOperationStatusEnum.OperationDenied)
                {

                    // Shows a fixed Arabic message with an Arabic OK button.
                    await DialogService.DisplayAlertAsync("", "يوجد خطا في عملية الدفع ... نرجو مراجعة البيانات و إعادة المحاولة", "حسنًا");

                }

                else
                {
                    // Any other status shows the service's ErrorMessage as the alert body.
                    await DialogService.DisplayAlertAsync("", (result.OneTimePaymen.ErrorMessage), "حسنًا");

                }

            }
        }
        /// <summary>
        /// Unlike the other two paths, this one calls no payment service here. After validation it
        /// logs the request and navigates, and the FawrySubscriptionPage takes over.
        /// </summary>
        private async Task ExcuteFawryPruchase()
        {
            CanNavigate = false;
            if (SubscriptionBaseViewModel.ValidateProperties())
            {
                _trackEvents.InitialSubscription("Fawry", SelectedPaymentOption.ProductPrice.ToString(), SubscriptionBaseViewModel.OperatorCode, "Subscribe_Request");
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("GradeId", GradeId);
                // Passes the number as entered, without the "2" prefix that the other two paths
                // add.
                parameters.Add("msisdn", SubscriptionBaseViewModel.MobileNumber);

                parameters.Add("UserId", UserId);
                parameters.Add("ProductId", SelectedPaymentOption.ProductID);
                parameters.Add("ProductPrice", SelectedPaymentOption.ProductPrice);

                await NavigationService.NavigateAsync(nameof(FawrySubscriptionPage), parameters);

            }
            CanNavigate = true;
        }
        /// <summary>
        /// Follows the same CanNavigate and validation pattern as the direct-billing command, but
        /// runs the wallet payment instead.
        /// </summary>
        private async Task ExcuteWalletPruchase()
        {
            CanNavigate = false;
            if (SubscriptionBaseViewModel.ValidateProperties())
            {
                await RunSafe(OneTimePaymentWallet());
            }
            CanNavigate = true;
        }
        /// <summary>
        /// Sends the wallet request through the TPay service rather than the subscription service.
        /// It reads SelectedPaymentOption, so an option must already have been selected.
        /// </summary>
        private async Task OneTimePaymentWallet()
        {

            OneTimePaymentWalletDTO oneTimePaymentWalletDTO = new OneTimePaymentWalletDTO
            {
                productName = SelectedPaymentOption.ProductName,
                productPrice = SelectedPaymentOption.ProductPrice,
                msisdn = $"{"2"}{SubscriptionBaseViewModel.MobileNumber}",
                operatorCode = "602EGY-MEZA",
                orderInfo = "Test2",
                language = 2

            };
            var result = await _tPayService.OneTimePaymentTransactionWallet(oneTimePaymentWalletDTO);
            // Dereferences the result without a null check, so a null return throws inside
            // RunSafe.
            var response = result.operationStatusCode;
        }

        #endregion


        #region Bindable Properties

        private bool _isPaymentEnabled;
        public bool isPaymentEnabled
        {
            get
            {
                return _isPaymentEnabled;

            }
            set
            {

                if (_isPaymentEnabled == value)
                {
                    return;
                }

                SetProperty(ref _isPaymentEnabled, value);
            }
        }

        PaymentTypes selectedPayment;
        /// <summary>
        /// Set by SelectPaymentItem, which also derives IsOneTimeDCB from the chosen item.
        /// </summary>
        public PaymentTypes SelectedPayment
        {
            get => selectedPayment;
            set
            {
                if (Equals(selectedPayment, value))
                    return;

                selectedPayment = value;
                RaisePropertyChanged();
            }
        }

        PaymentOption selectedPaymentOption;
        /// <summary>
        /// The purchase paths read ProductName, ProductPrice and ProductID from this without null
        /// checks.
        /// </summary>
        public PaymentOption SelectedPaymentOption
        {
            get => selectedPaymentOption;
            set
            {
                if (Equals(selectedPaymentOption, value))
                    return;

                selectedPaymentOption = value;
                RaisePropertyChanged();
            }
        }


        #endregion

    }

}
