/*
 * Backs the forced-update page. UpdateCommand is created once in the constructor and runs Update.
 * When the base-class IsConnected check passes, Update picks a store link by platform and opens it
 * with Xamarin.Essentials Browser. Otherwise it navigates to the no-internet page.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Constant;
using Evvotix.Services.Interfaces;
using Evvotix.Views;
using Plugin.DeviceOrientation;
using Prism.Mvvm;
using Evvotix.Helpers;
using System;
using System.Timers;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Evvotix.ViewModels
{
    public class ForceUpdatePageViewModel : ViewModelBase
    {
        private DelegateCommand _updateCommand;
        public DelegateCommand UpdateCommand
        {
            get { return _updateCommand; }
            set
            {
                if (Equals(_updateCommand, value))
                {
                    return;
                }
                _updateCommand = value;
                OnPropertyChanged(nameof(UpdateCommand));
            }
        }
        public ForceUpdatePageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService, IDialogService dialogService,
            ILoadingPageService loadingdialogService
            ) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {

            // The lambda awaits Update, so a second tap can start another run while the first is
            // still opening.
            UpdateCommand = new DelegateCommand(async () =>
            {
                await Update();
            });

        }

        private async Task Update()
        {
            if (IsConnected())
            {
                string url = string.Empty;
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    // The manufacturer is upper-cased before being compared with the enum member
                    // name. For example, "Huawei" becomes "HUAWEI" and gets the AppGallery link,
                    // while any other Android maker gets the Play Store link.
                    url = DeviceInfo.Manufacturer.ToUpper() == DeviceManufacturerEnum.HUAWEI.ToString() ?
                       Constants.AppGalleryURL : Constants.PlayStoreURL;

                }
                else if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    url = Constants.AppStoreURL;
                }
                // On a platform that is neither Android nor iOS, url is still empty when it
                // reaches this call.
                await Browser.OpenAsync(url);
            }
            else
            {
                // The leading slash makes this an absolute Prism navigation, which replaces the
                // whole stack with NavigationPage and NoInternetPage instead of pushing onto it.
                await NavigationService.NavigateAsync("/NavigationPage/NoInternetPage");
                return;
            }
        }
    }
}
