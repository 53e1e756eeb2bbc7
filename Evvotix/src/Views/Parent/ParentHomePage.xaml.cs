/*
 * Xamarin.Forms page whose code-behind only builds its compiled XAML layout.
 */
using Evvotix.Controls.MainTitlebar;
using Evvotix.ViewModels.Parent;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Parent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParentHomePage : ContentPage
    {
        public ParentHomePage()
        {
            // Creates the XAML-declared elements; named controls stay null until this runs.
            this.InitializeComponent();
        }
    }
}
