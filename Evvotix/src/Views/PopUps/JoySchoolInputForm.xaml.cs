/*
 * Shows a popup page whose compiled XAML binds to the student home page view model the caller
 * passes in.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class JoySchoolInputForm : Rg.Plugins.Popup.Pages.PopupPage
	{
        public JoySchoolInputForm(ViewModels.Student.StudentHomePageViewModel studentHomePageViewModel)
        {
            InitializeComponent();

            // Bindings resolve against the caller's own view model instance, not a copy.
            BindingContext = studentHomePageViewModel;
        }
    }
}
