/*
 * Drives a subscription purchase form. After navigation it loads the product offers and mobile
 * operators for a payment organization and lets the user pick an offer and an operator. The user
 * can also swap the offers for a promo-code list. The form then starts either a direct carrier
 * billing payment or a Fawry flow. Initialize supplies UserId, GradeId and ProductOrganization,
 * which the later service calls and navigations reuse. The two purchase handlers and the popup
 * opener clear the base class's CanNavigate flag while they run, and the commands observing it
 * stay disabled until it is set back.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Helpers;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Subscription;
using Evvotix.Services.Interfaces.TPayService;
using Evvotix.Services.Interfaces.TrackEvents;
using Evvotix.ViewModels.Data;
using Evvotix.Views.PopUps;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Subscription
{
    /// <summary>
    /// Selection state lives in SelectedProductOffer and SelectedOperator, while typed input and
    /// its validation live in the SubscribtionViewModel held by ViewModel.
    /// </summary>
    public class SubscribtionFormPageViewModel : ViewModelBase
    {
        private readonly ISubscriptionService _subscriptionService;
        private readonly ITPayService _tPayService;
        private readonly ITrackSubscriptionEvents _trackEvents;
        protected ISettingsService _settingService;
        protected readonly ICloudLogService _cloudLogService;
        protected readonly IPromoCodeService _promoCodeService;
        private ICommand _selectProductOfferOptionCommand;
        private ICommand _selectOperatorOptionCommand;
        private DelegateCommand _reloadDataCommand;
        private DelegateCommand _directBillingBuyCommand;
        private DelegateCommand _FawryCommand;
        private DelegateCommand _PromoCodeCommand;
        private DelegateCommand _OpenPromoCodePopUp;
        private DelegateCommand _ClosePopupCommand;
        /// <summary>
        /// Self-reference set in the constructor so the promo popup can be handed this view model
        /// and bind to its commands and PromoViewModel.
        /// </summary>
        SubscribtionFormPageViewModel _Instance;
        /// <summary>
        /// Created at field initialization, so the lists and promo state exist before Initialize
        /// loads any data.
        /// </summary>
        ProductOfferViewModel _ProductOfferViewModel = new ProductOfferViewModel();
        MobileNetworkViewModel _MobileNetworkViewModel = new MobileNetworkViewModel();
        PromoCodeViewModel _PromoViewModel = new PromoCodeViewModel();
        public SubscribtionFormPageViewModel Instance
        {
            get { return _Instance; }
            set
            {
                if (Equals(_Instance, value))
                {
                    return;
                }
                _Instance = value;
                OnPropertyChanged();
            }
        }
        public ICommand SelectProductOfferOptionCommand
        {
            get { return _selectProductOfferOptionCommand; }
            set
            {
                if (Equals(_selectProductOfferOptionCommand, value))
                {
                    return;
                }
                _selectProductOfferOptionCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectOperatorOptionCommand
        {
            get { return _selectOperatorOptionCommand; }
            set
            {
                if (Equals(_selectOperatorOptionCommand, value))
                {
                    return;
                }
                _selectOperatorOptionCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand ReloadDataCommand
        {
            get { return _reloadDataCommand; }
            set
            {
                if (Equals(_reloadDataCommand, value))
                {
                    return;
                }
                _reloadDataCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand DirectBillingBuyCommand
        {
            get { return _directBillingBuyCommand; }
            set
            {
                if (Equals(_directBillingBuyCommand, value))
                {
                    return;
                }
                _directBillingBuyCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand FawryCommand
        {
            get { return _FawryCommand; }
            set
            {
                if (Equals(_FawryCommand, value))
                {
                    return;
                }
                _FawryCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand PromoCodeCommand
        {
            get { return _PromoCodeCommand; }
            set
            {
                if (Equals(_PromoCodeCommand, value))
                {
                    return;
                }
                _PromoCodeCommand = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand FirePromoCodePopupCommand
        {
            get { return _OpenPromoCodePopUp; }
            set
            {
                if (Equals(_OpenPromoCodePopUp, value))
                {
                    return;
                }
                _OpenPromoCodePopUp = value;
                OnPropertyChanged();
            }
        }
        public DelegateCommand ClosePopupCommand
        {
            get { return _ClosePopupCommand; }
            set
            {
                if (Equals(_ClosePopupCommand, value))
                {
                    return;
                }
                _ClosePopupCommand = value;
                OnPropertyChanged();
            }
        }
        public ProductOfferViewModel ProductOfferViewModel
        {
            get { return _ProductOfferViewModel; }
            set
            {
                if (Equals(_ProductOfferViewModel, value))
                {
                    return;
                }
                _ProductOfferViewModel = value;
                OnPropertyChanged();
            }
        }
        public MobileNetworkViewModel MobileNetworkViewModel
        {
            get { return _MobileNetworkViewModel; }
            set
            {
                if (Equals(_MobileNetworkViewModel, value))
                {
                    return;
                }
                _MobileNetworkViewModel = value;
                OnPropertyChanged();
            }
        }
        private SubscribtionViewModel _ViewModel;
        public SubscribtionViewModel ViewModel
        {
            get { return _ViewModel; }
            set
            {
                if (Equals(_ViewModel, value))
                {
                    return;
                }
                _ViewModel = value;
                OnPropertyChanged();
            }
        }
        public PromoCodeViewModel PromoViewModel
        {
            get { return _PromoViewModel; }
            set
            {
                if (Equals(_PromoViewModel, value))
                {
                    return;
                }
                _PromoViewModel = value;
                OnPropertyChanged();
            }
        }
        private string userid;
        public string UserId
        {
            get { return userid; }
            set
            {
                if (string.Equals(userid, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref userid, value);
            }
        }
        private string gradeid;
        public string GradeId
        {
            get { return gradeid; }
            set
            {
                if (string.Equals(gradeid, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref gradeid, value);
            }
        }

        /// <summary>
        /// Set when loading fails (null result, null Error or an exception) and cleared only by a
        /// successful load.
        /// </summary>
        bool _failToLoad;
        public bool FailToLoad
        {
            get { return _failToLoad; }
            set
            {
                if (_failToLoad == value) return;
                _failToLoad = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Set when the offer service answers with error code 10043 and cleared only by a
        /// successful load.
        /// </summary>
        bool _subscribedAlready;
        public bool SubscribedAlready
        {
            get { return _subscribedAlready; }
            set
            {
                if (_subscribedAlready == value) return;
                _subscribedAlready = value;
                OnPropertyChanged();
            }
        }
        private ProductOffer _selectedProductOffer;
        public ProductOffer SelectedProductOffer
        {
            get { return _selectedProductOffer; }
            set
            {
                if (Equals(_selectedProductOffer, value))
                {
                    return;
                }
                _selectedProductOffer = value;
                RaisePropertyChanged(nameof(SelectedProductOffer));
            }
        }
        private MobileNetworkCode _selectedOperator;
        public MobileNetworkCode SelectedOperator
        {
            get { return _selectedOperator; }
            set
            {
                if (Equals(_selectedOperator, value))
                {
                    return;
                }
                _selectedOperator = value;
                RaisePropertyChanged(nameof(SelectedOperator));
            }
        }
        /// <summary>
        /// Payment organization from the "PaymentProduct" parameter. It is passed to both offer
        /// services and compared with "JoySchool" to choose tracking event names.
        /// </summary>
        private string _ProductOrganization;
        public string ProductOrganization
        {
            get { return _ProductOrganization; }
            set
            {
                if (string.Equals(_ProductOrganization, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ProductOrganization = value;
                RaisePropertyChanged(nameof(ProductOrganization));

            }
        }


        /// <summary>
        /// Two settings services arrive: settingsService goes to the base class and settingService
        /// is kept in _settingService.
        /// </summary>
        public SubscribtionFormPageViewModel(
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
            IRemoteConfigurationService remoteConfigurationService,
            IPromoCodeService promoCodeService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {
            _subscriptionService = subscriptionService;
            _tPayService = tPayService;
            _cloudLogService = cloudLogService;
            _settingService = settingService;
            _trackEvents = trackEvent;
            _promoCodeService = promoCodeService;
            // Must be set before any popup opens, because OpenPromoCodePopup passes Instance to
            // the popup.
            Instance = this;
            ViewModel = new SubscribtionViewModel();
            // The selection commands are plain Xamarin Command<T> with no CanExecute, so they stay
            // usable while CanNavigate is false.
            SelectProductOfferOptionCommand = new Command<ProductOffer>((item) =>
            {
                SelectProductOfferItem(item);

            });
            SelectOperatorOptionCommand = new Command<MobileNetworkCode>((item) =>
            {
                SelectOperatorOptionItem(item);

            });
            ReloadDataCommand = new DelegateCommand(async () => await ReloadDataHandler());
            // ObservesCanExecute re-evaluates these commands when CanNavigate raises a change, so
            // they are disabled while a handler has it set to false.
            DirectBillingBuyCommand = new DelegateCommand(async () => await ExcuteDirectBillingPruchase()).ObservesCanExecute(() => CanNavigate);
            FawryCommand = new DelegateCommand(async () => await ExcuteFawryPruchase()).ObservesCanExecute(() => CanNavigate);
            // UsePromoCode is wrapped in RunSafe at the command, not inside the method, so its
            // exceptions are handled here.
            PromoCodeCommand = new DelegateCommand(async () => await RunSafe(UsePromoCode())).ObservesCanExecute(() => CanNavigate);
            ClosePopupCommand = new DelegateCommand(async () => await ClosePopup()).ObservesCanExecute(() => CanNavigate);
            FirePromoCodePopupCommand = new DelegateCommand(async () => await OpenPromoCodePopup()).ObservesCanExecute(() => CanNavigate);
        }
        private async Task OpenPromoCodePopup()
        {
            // While the popup is being pushed (without animation), the observing commands are
            // disabled, so a repeated tap cannot push a second popup.
            CanNavigate = false;
            PromoCodePopup popup = new PromoCodePopup(Instance);
            await PopupNavigation.Instance.PushAsync(popup, false);
            CanNavigate = true;
        }
        private async Task ReloadDataHandler()
        {
            // Repeats the load Initialize performs, using the stored organization, UserId and
            // GradeId.
            await RunSafe(LoadProductOffers(ProductOrganization));
        }
        private async Task UsePromoCode()
        {
            // A request is sent only when offers were already loaded and a code was typed.
            // Otherwise the fixed Arabic prompt is shown and no service call is made.
            if (ProductOfferViewModel.ProductOffers.Count > 0 && !string.IsNullOrEmpty(_PromoViewModel.PromoCode))
            {
                // GradeId is parsed with Convert.ToInt32. A null GradeId becomes 0, and a
                // non-numeric one throws, which RunSafe on the command catches.
                SubscriptionOfferDTO result = await _promoCodeService.GetProductOfferList(ProductOrganization, UserId, Convert.ToInt32(GradeId), _PromoViewModel.PromoCode);
                // Error code 10050 is the one promo rejection shown inline, using the enum's
                // description text. Any other non-zero code, or an empty product list, shows the fixed prompt.
                if (result.Error.ErrorCode == 10050)
                {
                    _PromoViewModel.ErrorMessage = ((ErrorEnum)result.Error.ErrorCode).GetEnumDescription();
                    return;
                }
                if (result.Error.ErrorCode != 0 || result.lstProduct == null || result.lstProduct.Count == 0)
                {
                    _PromoViewModel.ErrorMessage = "من فضلك قم بإدخال برومو كود بشكل صحيح";
                    return;
                }
                // The promo result replaces both lists and reselects the first offer; the check
                // above leaves at least one product to index [0].
                ProductOfferViewModel.InitializeList(new List<ProductOffer>(result.lstProduct));
                _MobileNetworkViewModel.InitializeList(new List<MobileNetworkCode>(result.MobileOperatorList));
                SelectProductOfferItem(ProductOfferViewModel.ProductOffers[0]);
                // Closes the promo popup, and any other open popup, only after the lists have been
                // replaced.
                await PopupNavigation.Instance.PopAllAsync();
            }
            else
            {
                _PromoViewModel.ErrorMessage = "من فضلك قم بإدخال برومو كود بشكل صحيح";
            }


        }

        /// <summary>
        /// Pops every popup on the Rg popup stack, not just the promo one.
        /// </summary>
        private async Task ClosePopup()
        {
            await PopupNavigation.Instance.PopAllAsync();
        }

        /// <summary>
        /// Null items are ignored, so the previous offer stays selected. The chosen item is also
        /// passed to ProductOfferViewModel.SelectChoiceItem.
        /// </summary>
        private void SelectProductOfferItem(ProductOffer item)
        {
            if (item != null)
            {
                SelectedProductOffer = item;
                ProductOfferViewModel.SelectChoiceItem(item);
            }
        }

        /// <summary>
        /// Besides setting SelectedOperator, this writes the operator's string form into
        /// ViewModel.MobileOperator.Value. OneTimePaymentDCB later sends
        /// SelectedOperator.ToString() as operatorCode.
        /// </summary>
        private void SelectOperatorOptionItem(MobileNetworkCode item)
        {
            if (item != null)
            {
                SelectedOperator = item;
                ViewModel.MobileOperator.Value = item.ToString();
            }
        }
        /// <summary>
        /// GradeId and UserId are taken only when both keys are present; otherwise they keep their
        /// earlier values. ProductOrganization is read in either case before the first load.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("GradeId") && parameters.ContainsKey("UserId"))
            {
                GradeId = parameters.GetValue<string>("GradeId");
                UserId = parameters.GetValue<string>("UserId");
            }
            ProductOrganization = parameters.GetValue<string>("PaymentProduct");

            await RunSafe(LoadProductOffers(ProductOrganization));
        }
        /// <summary>
        /// Outcomes: a null result or null Error sets FailToLoad. Code 10043 sets SubscribedAlready
        /// and leaves the lists unchanged. Code 0 with at least one product clears both flags,
        /// fills the offers and operators, and selects the first offer. Any other code changes
        /// nothing.
        /// </summary>
        private async Task LoadProductOffers(string Organization)
        {
            try
            {
                var result = await _subscriptionService.GetProductOffer(UserId, GradeId, Organization);

                if (result == null )
                {
                    FailToLoad = true;
                    return;
                }
                if(result.Error == null)
                {
                    FailToLoad = true;
                    return;
                }
                if (result.Error.ErrorCode == 10043)
                {
                    SubscribedAlready = true;
                    return;
                }
                if (result.Error.ErrorCode == 0 && result.lstProduct.Count > 0)
                {
                    FailToLoad = false;
                    SubscribedAlready = false;
                    ProductOfferViewModel.InitializeList(result.lstProduct);
                    _MobileNetworkViewModel.InitializeList(result.MobileOperatorList);
                    SelectProductOfferItem(ProductOfferViewModel.ProductOffers[0]);
                }
            }
            catch(Exception e)
            {
                // The flag is set before rethrowing, so the page shows the failure even though the
                // caller, RunSafe at both call sites, receives the exception.
                FailToLoad = true;
                throw;
            }
            
        }

        /// <summary>
        /// CanNavigate stays false through validation and payment, so both purchase buttons are
        /// disabled. An invalid form re-enables them without any request.
        /// </summary>
        private async Task ExcuteDirectBillingPruchase()
        {
          
            CanNavigate = false;
            if (ViewModel.IsValid())
            {
                await RunSafe(OneTimePaymentDCB());

            }
            CanNavigate = true;
        }
        private async Task OneTimePaymentDCB()
        {
            // Needs SelectedProductOffer and SelectedOperator to be set. msisdn is "2" followed by
            // the string form of ViewModel.MobileNumber, so a form of 01012345678 becomes
            // 201012345678. orderInfo is the local time as yyyyMMddHH:mm:ss, then a colon, then
            // UserId. language is always 2.
            var OneTimeModel = new OneTimePaymentDCBDTO
            {

                productName = SelectedProductOffer.ProductName,
                productPrice = SelectedProductOffer.ProductPrice,
                msisdn = string.Format("{0}{1}", "2", ViewModel.MobileNumber),
                operatorCode = SelectedOperator.ToString(),
                orderInfo = DateTime.Now.ToString("yyyyMMddHH:mm:ss") + ":" + UserId,
                language = 2
            };

            var response = await _subscriptionService.OneTimePaymentTransactionDCB(OneTimeModel);

            // A null response ends silently, and a non-zero Error.ErrorCode also falls through
            // with no message.
            if (response == null)
            {
                return;
            }
            if (response.Error.ErrorCode == 0)
            {
                // Status 10 records the subscribe request event. It then navigates to ConfirmPage
                // with the transaction id, msisdn and verification method from the response, plus
                // the grade, user and product values.
                if (response.OneTimePaymen.operationStatusCode == 10)
                {
                    // JoySchool purchases use their own event name; every other organization is
                    // tracked as "TPay".
                    if (ProductOrganization == "JoySchool")
                    {
                        _trackEvents.InitialSubscription("Joy_Subscribe_Request_Tpay", SelectedProductOffer.ProductPrice.ToString(), SelectedOperator.ToString(), "Subscribe_Request");
                    }
                    else
                    {
                        _trackEvents.InitialSubscription("TPay", SelectedProductOffer.ProductPrice.ToString(), SelectedOperator.ToString(), "Subscribe_Request");
                    }
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("TransactionId", response.OneTimePaymen.transactionId);
                    parameters.Add("msisdn", response.OneTimePaymen.msisdn);
                    parameters.Add("VerificationMethod", response.OneTimePaymen.verificationMethod);
                    parameters.Add("GradeId", GradeId);
                    parameters.Add("UserId", UserId);
                    parameters.Add("ProductId", SelectedProductOffer.ProductID);
                    parameters.Add("ProductPrice", SelectedProductOffer.ProductPrice);
                    await NavigationService.NavigateAsync("ConfirmPage", parameters);
                    return;
                }
                else if (response.OneTimePaymen.operationStatusCode == 51)
                {
                    if (!string.IsNullOrEmpty(response.OneTimePaymen.errorMessage))
                        await DialogService.DisplayAlertAsync("", "يوجد خطا في عملية الدفع ... نرجو مراجعة البيانات و إعادة المحاولة", response.OneTimePaymen.errorMessage);
                    else
                        await DialogService.DisplayAlertAsync("", "يوجد خطا في عملية الدفع ... نرجو مراجعة البيانات و إعادة المحاولة", "حسنًا");
                    return;
                }
                else if (response.OneTimePaymen.operationStatusCode != 10)
                    await DialogService.DisplayAlertAsync("", response.OneTimePaymen.ErrorMessage, "حسنًا");
            }
        }
        /// <summary>
        /// No payment call is made here. After validation it records the event and passes grade,
        /// user, product and the raw MobileNumber.Value, without the "2" prefix, to
        /// FawrySubscriptionPage.
        /// </summary>
        private async Task ExcuteFawryPruchase()
        {
            CanNavigate = false;
            if (ViewModel.IsValid())
            {
                if(ProductOrganization == "JoySchool")
                {
                    _trackEvents.InitialSubscription("Joy_Subscribe_Request_Fawry", SelectedProductOffer.ProductPrice.ToString(), SelectedOperator.ToString(), "Subscribe_Request");
                }
                else
                {
                    _trackEvents.InitialSubscription("Fawry", SelectedProductOffer.ProductPrice.ToString(), SelectedOperator.ToString(), "Subscribe_Request");
                }
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("GradeId", GradeId);
                parameters.Add("msisdn", ViewModel.MobileNumber.Value);
                parameters.Add("UserId", UserId);
                parameters.Add("ProductId", SelectedProductOffer.ProductID);
                parameters.Add("ProductPrice", SelectedProductOffer.ProductPrice);
                await NavigationService.NavigateAsync("FawrySubscriptionPage", parameters);

            }
            CanNavigate = true;
        }
    }
}
