/*
 * Backs a page that shows content from a URL. Initialize reads that URL from the navigation
 * parameters. An HtmlWebViewSource property is also exposed for binding. CloseCommand leaves the
 * page by going back one step in the navigation stack, and OnBackButtonPressed answers true
 * whenever it is asked.
 */
using Acr.UserDialogs;
using Plugin.DeviceOrientation;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Helpers;
using Evvotix.Services.Interfaces;
using System;
using System.Timers;

namespace Evvotix.ViewModels
{
    public class CompitationContentPageViewModel : ViewModelBase
    {

        private Xamarin.Forms.HtmlWebViewSource _htmlWebview;
        public Xamarin.Forms.HtmlWebViewSource htmlWebview
        {
            get { return _htmlWebview; }
            set { if (Equals(_htmlWebview, value))
                    return;
                   _htmlWebview = value;
                   RaisePropertyChanged();
 }
        }
        private string _Url;
        public string Url
        {
            get { return _Url; }
            set
            {
                if (string.Equals(_Url, value, StringComparison.Ordinal))
                    return;
                // SetProperty compares the value again and raises the change notice for Url.
                SetProperty(ref _Url ,value);
            }
        }



        public CompitationContentPageViewModel(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService
            ) : base(navigationService,pageDialogService,pageDialog,settingsService, dialogService, lodingPageService)
        {
        }
        public override void Initialize(INavigationParameters parameters)
        {
            // The URL arrives under the "Url" key of the parameters passed when navigating to this
            // page.
            Url = parameters.GetValue<string>("Url");
        }
        public DelegateCommand CloseCommand
        {
            get
            {
                // A new command instance is built on every read of this property. Each one pops a
                // single page off the navigation stack.
                return new DelegateCommand((async () =>
               {
                   await NavigationService.GoBackAsync();
               }));

            }
        }

        public virtual bool OnBackButtonPressed()
        {
            // Always returns true. Derived classes can override it because it is virtual.
            return true;
        }

    }

}
