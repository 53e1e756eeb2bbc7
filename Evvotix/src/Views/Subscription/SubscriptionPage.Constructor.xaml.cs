/*
 * Constructs the subscription page from its XAML layout, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Subscription
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionPage : ContentPage
    {
        public SubscriptionPage()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();

        }
    }
}
