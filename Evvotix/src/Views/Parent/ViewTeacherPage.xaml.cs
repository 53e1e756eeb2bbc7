/*
 * Code-behind for a page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Parent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewTeacherPage : ContentPage
    {
        public ViewTeacherPage()
        {
            // Builds the XAML layout; named elements exist only after this.
            InitializeComponent();
        }
    }
}
