/*
 * Code-behind whose constructor only loads the page's compiled XAML markup, with no logic of its
 * own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentAssignmentDetailPage : ContentPage
    {
        public StudentAssignmentDetailPage()
        {
            InitializeComponent();
        }
    }
}
