/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Subscription {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FawrySubscriptionPage : ContentPage {
        
        public FawrySubscriptionPage() {
            // Builds the XAML-declared elements, so they exist only after this call.
            this.InitializeComponent();
        }
    }
}
