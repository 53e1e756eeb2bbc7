/*
 * Compiled-XAML page code-behind that lets its bound view model decide what the hardware back
 * button does.
 */
using Evvotix.Controls;
using Evvotix.ViewModels.Student;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LOExercisePage : ContentPage
    {
        public LOExercisePage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            var viewModel = BindingContext as LOExercisePageViewModel;

            // If BindingContext is absent or another type, default back handling runs; otherwise
            // the view model's result is returned as-is.
            if (viewModel != null)
            {
                return viewModel.OnBackButtonPressed();
            }
            else
            {
                return base.OnBackButtonPressed();
            }
        }
    }
}
