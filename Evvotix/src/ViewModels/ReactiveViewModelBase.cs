/*
 * Base view model for Prism pages built on ReactiveUI. It holds the injected navigation, dialog,
 * settings and loading services as properties that raise change notifications, and seeds term data
 * from ConfigurationConstant when it is built. Prism calls its lifecycle, navigation and app
 * sleep/resume hooks, which are empty virtual methods for subclasses to override. Subclasses also
 * get a connectivity check, RunSafe, which awaits a task behind an IsBusy guard and a loading
 * overlay and turns failures into a logged error and an alert, and a helper that reads JSON
 * carried as XML text.
 */
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using Prism.AppModel;
using Prism.Common;
using Prism.Navigation;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// Implementing these Prism interfaces is what makes Prism invoke the virtual hooks below on
    /// page, navigation and app lifecycle events.
    /// </summary>
    public class ReactiveViewModelBase : ReactiveObject,
        IApplicationLifecycleAware,
        IInitialize,
        INavigationAware,
        INavigatedAware,
        IDestructible,
        IPageLifecycleAware,
        IConnectionService
    {


        #region Services

        private ILoadingPageService _loadingService;
        /// <summary>
        /// Public setter, unlike most services here, so code outside the class can replace the
        /// loading service after construction.
        /// </summary>
        public ILoadingPageService loadingService
        {
            get => _loadingService;
            set
            {
                // Skips the assignment and the PropertyChanged event when the same instance, or
                // null over null, is assigned again.
                if (object.Equals(_loadingService, value))
                    return;

                _loadingService = value;
                this.RaisePropertyChanged(nameof(loadingService));
            }
        }

        private IUserDialogs pageDialog;
        protected IUserDialogs PageDialog
        {
            get => pageDialog;
            private set
            {
                if (object.Equals(pageDialog, value))
                    return;

                pageDialog = value;
                this.RaisePropertyChanged(nameof(PageDialog));
            }
        }

        private INavigationService navigationService;
        protected INavigationService NavigationService
        {
            get => navigationService;
            private set
            {
                if (object.Equals(navigationService, value))
                    return;

                navigationService = value;
                this.RaisePropertyChanged(nameof(NavigationService));
            }
        }


        private Prism.Services.IPageDialogService dialogService;
        protected Prism.Services.IPageDialogService DialogService
        {
            get => dialogService;
            private set
            {
                if (object.Equals(dialogService, value))
                    return;

                dialogService = value;
                this.RaisePropertyChanged(nameof(DialogService));
            }
        }

        private ISettingsService service;
        protected ISettingsService SettingsService
        {
            get => service;
            set
            {
                if (object.Equals(service, value))
                    return;

                service = value;
                this.RaisePropertyChanged(nameof(SettingsService));
            }
        }


        private IDialogService aService;
        protected IDialogService _dialogService
        {
            get => aService;
            set
            {
                if (object.Equals(aService, value))
                    return;

                aService = value;
                this.RaisePropertyChanged(nameof(_dialogService));
            }
        }
        #endregion





        #region ViewModelsProperty
        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                this.RaiseAndSetIfChanged(ref _title, value);
                this.RaisePropertyChanged(nameof(Title));
            }
        }
        private bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value) return;
                this.RaiseAndSetIfChanged(ref _isBusy, value);
                this.RaisePropertyChanged(nameof(IsBusy));
            }
        }
        private int _onlineTerm;
        public int CurrentTerm
        {
            get => _onlineTerm;
            set
            {
                if (_onlineTerm == value) return;
                this.RaiseAndSetIfChanged(ref _onlineTerm, value);
                this.RaisePropertyChanged(nameof(CurrentTerm));

            }
        }
        private List<Term> _terms;



        public List<Term> OnlineTerms
        {
            get => _terms;
            set
            {
                // List<T> does not override Equals, so this compares references: a different list
                // with identical contents still counts as a change and raises notifications.
                if (object.Equals(OnlineTerms, value))
                    return;

                this.RaiseAndSetIfChanged(ref _terms, value);
                this.RaisePropertyChanged(nameof(OnlineTerms));
            }
        }
        #endregion
        /// <summary>
        /// Services go through the property setters, each raising PropertyChanged. The
        /// parameterless constructor below skips all of this, leaving every service null and the
        /// terms at their defaults.
        /// </summary>
        public ReactiveViewModelBase(INavigationService navigationService,
            Prism.Services.IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IDialogService dialogService,
            ILoadingPageService loadingdialogService)
        {
            NavigationService = navigationService;
            DialogService = pageDialogService;
            PageDialog = pageDialog;
            SettingsService = settingsService;
            _dialogService = dialogService;
            loadingService = loadingdialogService;

            CurrentTerm = ConfigurationConstant.CurrentTerm;
            // Stores whatever list reference ConfigurationConstant.Term returns; no copy is made
            // here.
            OnlineTerms = ConfigurationConstant.Term;
        }

        public ReactiveViewModelBase()
        {

        }

        public virtual void Initialize(INavigationParameters parameters)
        {

        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// GetNavigationMode is called on parameters directly, so a null parameters argument would
        /// throw before any case is reached.
        /// </summary>
        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            var mode = parameters.GetNavigationMode();

            switch (mode)
            {
                // Initial Navigation, the Page has been newly created
                case NavigationMode.New:
                    {
                        break;
                    }

                // Going Back, user is returning to this page
                case NavigationMode.Back:
                    {
                        break;
                    }
            }
        }

        public virtual void Destroy()
        {

        }

        public virtual void OnAppearing()
        {
        }

        public virtual void OnDisappearing()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnSleep()
        {
        }

        /// <summary>
        /// Only NetworkAccess.Internet counts as connected; ConstrainedInternet, Local, None and
        /// Unknown all return false.
        /// </summary>
        public bool IsConnected()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Awaits the supplied task rather than starting it, so the task must already be running or
        /// scheduled when passed in. The token and loadinMessage are accepted but never read in
        /// this method body.
        /// </summary>
        public async Task RunSafe(Task task, CancellationToken cancellationToken = default, bool ShowLoading = true, string loadinMessage = null)
        {
            try
            {
                // A second call while one is in progress returns without awaiting its task; the
                // finally block still runs on that return.
                if (IsBusy) return;
                IsBusy = true;

                if (ShowLoading)
                {
                    // The loading overlay is UI work, so it is posted to the main thread instead
                    // of being shown from the calling thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        UserDialogs.Instance.ShowLoading("جاري التحميل ... من فضلك انتظر", MaskType.Black);
                    });
                }
                await task;

            }
            catch (Exception e)
            {
                IsBusy = false;
                Device.BeginInvokeOnMainThread(() =>
                {
                    UserDialogs.Instance.HideLoading();
                });

                Crashes.TrackError(e);
                await this.DialogService.DisplayAlertAsync("خطأ", "تأكد من اتصالك بالانترنت", "حسناً");

                return;
            }
            finally
            {
                // Runs on success, failure and the early return alike, clearing IsBusy and hiding
                // the overlay when ShowLoading is true.
                IsBusy = false;
                if (ShowLoading)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        UserDialogs.Instance.HideLoading();
                    });
                }

            }

        }

        /// <summary>
        /// Dialog close callback that inspects the result's exception and parameters; it changes no
        /// view model state.
        /// </summary>
        private void CloseDialogCallbackAsync(IDialogResult result)
        {

            if (result.Exception != null)
            {
                Exception error = result.Exception;
            }

            // A result whose parameters contain the "Review" key returns here.
            if (result.Parameters.ContainsKey("Review"))
            {
                return;
            }
            ;
        }

        #region serilize and deserilize

        /// <summary>
        /// Parses _content as XML, takes the concatenated text of all its nodes, and deserializes
        /// that text as JSON into T. For example, &lt;string&gt;{"A":1}&lt;/string&gt; gives the
        /// text {"A":1}, which yields a T whose A is 1.
        /// </summary>
        public T SerializeObject<T>(string _content) where T : new()
        {
            // Created before parsing so that a fresh default T is the fallback result when
            // anything below throws.
            T _output = new T();
            try
            {

                XmlDocument doc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities referenced by
                // the document.
                doc.XmlResolver = null;
                doc.LoadXml(_content);
                // A JSON body of null makes DeserializeObject return null, so the caller can
                // receive null instead of the default instance.
                _output = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(doc.InnerText);

                return _output;
            }
            catch (Exception)
            {
            }
            return _output;
        }

        #endregion
    }
}
