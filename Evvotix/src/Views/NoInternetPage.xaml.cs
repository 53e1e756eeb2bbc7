/*
 * Code-behind that only loads the page's XAML layout and has no logic of its own.
 */
using Xamarin.Forms;

namespace Evvotix.Views
{
    public partial class NoInternetPage : ContentPage
    {
        public NoInternetPage()
        {
            InitializeComponent();
        }
    }
}
