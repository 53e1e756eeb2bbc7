/*
 * Compiled XAML page whose back-button press is handled by its bound view model, falling back to
 * the default behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeacherQuizCreatePage : ContentPage
    {
        public TeacherQuizCreatePage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            var viewModel = BindingContext as ViewModels.Teacher.TeacherQuizCreatePageViewModel;
            // A missing or other-typed binding context gives null, so the base default decides.
            return viewModel?.OnBackButtonPressed() ?? base.OnBackButtonPressed();
        }
    }
}
