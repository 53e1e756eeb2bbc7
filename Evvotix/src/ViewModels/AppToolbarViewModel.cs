/*
 * Drives the shared app toolbar: it shows the active user's name and a page title, opens the side
 * menu popup and navigates back. The constructor reads the user name from settings and publishes
 * itself through the static ToolbarInstance. While the side menu is opening, CanNavigate is false,
 * which disables MenuCommand until the popup has been pushed.
 */
using Evvotix.Services.Interfaces;
using Evvotix.Views.PopUps;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Rg.Plugins.Popup.Services;
using System.Threading.Tasks;
using System;

namespace Evvotix.ViewModels
{
    public class AppToolbarViewModel : BindableBase
    {
        #region ---------- Services ----------

        INavigationService _navigationService;
        ISettingsService _settingsService;

        #endregion

        #region ---------- Properties ----------

        /// <summary>
        /// Static reference that every construction overwrites, so it points at the most recently
        /// created toolbar.
        /// </summary>
        public static AppToolbarViewModel ToolbarInstance { get; set; }

        private string _UserName;
        public string UserName
        {
            get => _UserName;
            set
            {
                if (string.Equals(_UserName, value, StringComparison.Ordinal))
                    return;
                // The ordinal check above skips SetProperty when the value is unchanged;
                // SetProperty performs its own equality check as well.
                SetProperty(ref _UserName, value);
            }
        }

        private string _PageTitle;
        public string PageTitle
        {
            get => _PageTitle;
            set
            {
                if (string.Equals(_PageTitle, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _PageTitle, value);
            }
        }

        private bool _canNavigate = true;
        public bool CanNavigate
        {
            get => _canNavigate;
            set
            {
                if (_canNavigate == value)
                    return;
                SetProperty(ref _canNavigate, value);
            }
        }

        /// <summary>
        /// Each read builds a new command with no can-execute condition, so back navigation does
        /// not follow CanNavigate.
        /// </summary>
        public DelegateCommand BackCommand
        {
            get
            {
                return new DelegateCommand(Back);
            }
        }

        private DelegateCommand _menuCommand;
        public DelegateCommand MenuCommand
        {
            get => this._menuCommand;
            set
            {
                if (object.Equals(this._menuCommand, value))
                    return;

                this._menuCommand = value;
                this.OnPropertyChanged();
            }
        }

        #endregion

        public AppToolbarViewModel(INavigationService navigationService, ISettingsService settingsService)
        {

            _navigationService = navigationService;
            _settingsService = settingsService;
            // The name is read once here; later changes to the setting do not update UserName
            // unless it is set again.
            UserName = _settingsService.ActiveUserNameTitleSetting;

            MenuCommand = new DelegateCommand(async () => await SideMenu()).ObservesCanExecute(() => CanNavigate);


            /* Assign Instance Refrenece */
            ToolbarInstance = this;

        }


        #region  ------------ Button Commands ------------

        /// <summary>
        /// Starts GoBackAsync and returns without waiting for it to finish.
        /// </summary>
        private void Back()
        {
            _navigationService.GoBackAsync();
        }

        /// <summary>
        /// Any open popups are closed first, so the side menu is pushed onto an empty popup stack
        /// and menus do not pile up.
        /// </summary>
        private async Task SideMenu()
        {
            CanNavigate = false;


            if (PopupNavigation.Instance.PopupStack.Count > 0)
                await PopupNavigation.Instance.PopAllAsync();


            var popup = new SideMenuPopUpPage();
            await PopupNavigation.Instance.PushAsync(popup, false);

            CanNavigate = true;
        }

        #endregion
    }
}
