/*
 * Loads the page's XAML layout, then hides the bar a hosting NavigationPage would show.
 */
using Xamarin.Forms;

namespace Evvotix.Views.Teacher
{
    public partial class ClassesPage : ContentPage
    {
        public ClassesPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

        }




    }
}
