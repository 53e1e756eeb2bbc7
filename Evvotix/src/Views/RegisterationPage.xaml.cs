/*
 * Builds the registration page: on iOS the social container is hidden when the current date
 * matches either of two fixed strings and shown otherwise, and back-button presses go to the bound
 * view model.
 */
using Evvotix.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterationPage : ContentPage
    {
        public RegisterationPage()
        {
            InitializeComponent();
            var date = DateTime.Now.ToString("MM.dd.yyyy");
            if (Device.RuntimePlatform=="iOS")
            {
                if (date=="06.06.2021"|| date == "07.06.2021")
                {
                    socialcontanier.IsVisible = false;

                }
                else
                {
                    socialcontanier.IsVisible = true;

                }
                
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Any other binding context, or none, falls back to the base handling.
            return (BindingContext as RegisterationPageViewModel)?.OnBackButtonPressed() ?? base.OnBackButtonPressed();
        }
    }
}
