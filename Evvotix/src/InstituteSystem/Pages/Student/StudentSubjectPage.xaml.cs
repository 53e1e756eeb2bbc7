/*
 * Creates its own StudentSubjectViewModel and makes it the binding context. Each time the page
 * appears, it calls the view model's OnAppering method.
 */
using InstituteSystem.Models;
using InstituteSystem.ViewModels.Student;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace InstituteSystem.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentSubjectPage : ContentPage
    {
        StudentSubjectViewModel viewModel;
        public StudentSubjectPage()
        {
            InitializeComponent();
            // The field keeps the same instance that is bound, so OnAppearing reaches the model
            // the view is showing.
            BindingContext = viewModel = new StudentSubjectViewModel();

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.OnAppering();
        }
    }
}
