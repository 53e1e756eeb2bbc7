/*
 * Code-behind for a Xamarin.Forms page whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;

namespace Evvotix.Views.Teacher
{
    public partial class ViewClassDetailsPage : ContentPage
    {
        public ViewClassDetailsPage()
        {
            InitializeComponent();
        }
    }
}
