/*
 * Constructs the page and builds its controls from the compiled XAML markup.
 */
using Evvotix.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterationFormPage : ContentPage
    {
        public RegisterationFormPage()
        {
            // Named controls from the XAML stay null until this call runs.
            InitializeComponent();
        }
    }
}
