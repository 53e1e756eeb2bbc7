/*
 * Code-behind for a XAML page that lets its view model decide what the back button does.
 */
using Prism.Mvvm;
using Evvotix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompitationContentPage : ContentPage
    {
        public CompitationContentPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // If no such view model is bound, the null result falls back to the default back
            // handling.
            return (BindingContext as CompitationContentPageViewModel)?.OnBackButtonPressed() ?? base.OnBackButtonPressed();
        }
    }
}
