/*
 * Shows a popup page whose bindings resolve against the subscription form view model passed to its
 * constructor.
 */
using Prism;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Evvotix.ViewModels.Subscription;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class PromoCodePopup : PopupPage
    {
        public PromoCodePopup(SubscribtionFormPageViewModel subscribtionFormPageViewModel)
        {
            InitializeComponent();
            // The popup binds to the caller's view model instance rather than creating its own, so
            // both work on the same data.
            BindingContext = subscribtionFormPageViewModel;
        }
    }
}
