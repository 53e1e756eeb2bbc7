/*
 * Xamarin.Forms page whose layout comes from compiled XAML; the code-behind only loads it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AskEvvotixTeacher : ContentPage
    {

        public AskEvvotixTeacher()
        {
            // Builds the XAML-declared controls; named elements are null until this runs.
            InitializeComponent();
        }


    }
}
