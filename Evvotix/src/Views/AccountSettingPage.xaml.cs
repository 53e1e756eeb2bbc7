/*
 * Builds the page from XAML and, on iOS only, hides the social container while the local date
 * matches either of two fixed strings.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountSettingPage : ContentPage
    {
        public AccountSettingPage()
        {
            // Must run first, since it creates the named socialcontanier element.
            InitializeComponent();
            var today = DateTime.Now;
            var date = today.ToString("MM.dd.yyyy");
            // On other platforms the visibility stays as the XAML sets it.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (date == "04.01.2021" || date == "04.02.2021")
                {
                    socialcontanier.IsVisible = false;
                }
                else
                {
                    socialcontanier.IsVisible = true;
                }
            }
        }
    }
}
