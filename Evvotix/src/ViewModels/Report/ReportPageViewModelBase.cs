/*
 * Base view model for report pages that adds a menu command to open the side-menu popup. The
 * command is available only while CanNavigate is true, and SideMenu clears that flag while popups
 * are being replaced, so repeated taps cannot start several menus.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Services.Interfaces;
using Evvotix.Views.PopUps;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Report
{
    public class ReportPageViewModelBase : ViewModelBase
    {
        private DelegateCommand _MenuCommand;
        public DelegateCommand MenuCommand
        {
            get => _MenuCommand;
            set
            {
                if (Equals(_MenuCommand, value))
                {
                    return;
                }
                _MenuCommand = value;
                OnPropertyChanged(nameof(MenuCommand));
            }
        }
        public ReportPageViewModelBase(INavigationService navigationService, IPageDialogService pageDialogService,
          IUserDialogs userDialogs, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService) : base(navigationService, pageDialogService, userDialogs, settingsService,
            dialogService, lodingPageService)
        {

            // ObservesCanExecute re-evaluates the command whenever CanNavigate raises a change, so
            // the menu button is disabled between the two assignments in SideMenu.
            MenuCommand = new DelegateCommand(async () =>
            {
                await SideMenu();
            })
             .ObservesCanExecute(() => CanNavigate);
        }

        private async Task SideMenu()
        {
            CanNavigate = false;
            // Any open popups are removed first, with animation, so the menu is pushed onto an
            // empty popup stack.
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync(true);

            SideMenuPopUpPage PageCehckDesigner = new SideMenuPopUpPage();
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(PageCehckDesigner, false);
            CanNavigate = true;

        }
    }
}
