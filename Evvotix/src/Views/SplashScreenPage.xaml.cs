/*
 * Page code-behind that starts the LottieView animation as soon as the page is built, and has
 * click handlers that play or pause it.
 */
using Prism.Navigation;
using System;
using Xamarin.Forms;       
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashScreenPage : ContentPage
    {
        public SplashScreenPage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because XAML-named elements such as LottieView
            // are only assigned once the markup has loaded.
            LottieView.PlayAnimation();
        }

        private void HandlePlay_Clicked(object sender, EventArgs e)
        {
            LottieView.PlayAnimation();
        }

        private void HandlePause_Clicked(object sender, EventArgs e)
        {
            LottieView.PauseAnimation();
        }
    }
}
