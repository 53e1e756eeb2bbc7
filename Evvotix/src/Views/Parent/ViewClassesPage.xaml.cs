/*
 * A Xamarin.Forms page with no logic beyond loading its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Parent
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewClassesPage : ContentPage
    {
        public ViewClassesPage()
        {
            // Builds the XAML-declared controls, so this must run before using them.
            InitializeComponent();
        }
    }
}
