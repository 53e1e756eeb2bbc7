using Rg.Plugins.Popup.Pages;

namespace Evvotix.Views.PopUps
{
    /// <summary>
    /// The reports' side menu; its view model is ViewModels.Report.SideMenuViewModel.
    /// </summary>
    public partial class SideMenuPopUpPage : PopupPage
    {
        public SideMenuPopUpPage()
        {
            InitializeComponent();
        }
    }
}
