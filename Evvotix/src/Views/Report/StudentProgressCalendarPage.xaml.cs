/*
 * Code-behind with no logic: the constructor only loads the page's XAML, which XamlCompilation
 * compiles ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Report
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentProgressCalendarPage : ContentPage
    {
        public StudentProgressCalendarPage()
        {
            InitializeComponent();
        }
    }
}
