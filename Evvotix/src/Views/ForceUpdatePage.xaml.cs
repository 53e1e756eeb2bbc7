/*
 * Code-behind that only loads this page's XAML markup and adds no logic.
 */
using Xamarin.Forms;

namespace Evvotix.Views
{
    public partial class ForceUpdatePage : ContentPage
    {
        public ForceUpdatePage()
        {
            InitializeComponent();
        }
    }
}
