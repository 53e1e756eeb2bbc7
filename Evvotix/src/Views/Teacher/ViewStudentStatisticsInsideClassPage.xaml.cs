/*
 * Code-behind for a XAML-defined content page whose constructor only builds the compiled layout.
 */
using Evvotix.ViewModels.Report;
using Evvotix.ViewModels.Teacher;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewStudentStatisticsInsideClassPage : ContentPage
    {
        public ViewStudentStatisticsInsideClassPage()
        {
            // Builds the compiled XAML tree; named elements are unset until this call returns.
            InitializeComponent();
        }
    }
}
