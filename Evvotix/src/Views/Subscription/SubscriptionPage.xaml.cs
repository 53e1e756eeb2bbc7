/*
 * Code-behind for a Xamarin.Forms page whose XAML markup is compiled at build time and loaded by
 * the constructor.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Subscription
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionPage 
    { 
        public SubscriptionPage()
        {
            // Builds the controls declared in the XAML; fields for named elements stay null until
            // this call.
            InitializeComponent();
        }
         
        private void Arrow_OnTapped(object sender, EventArgs e)
        {
        }
    }

}
