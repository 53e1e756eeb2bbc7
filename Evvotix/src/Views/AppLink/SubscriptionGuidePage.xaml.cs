/*
 * Xamarin.Forms page code-behind whose constructor only builds the controls declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.AppLink
{
    public partial class SubscriptionGuidePage : ContentPage
    {
        public SubscriptionGuidePage()
        {
            InitializeComponent();
        }
    }
}
