/*
 * Only loads its compiled XAML; no binding context is set in code.
 */
using InstituteSystem.Models;
using InstituteSystem.ViewModels.Student;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace InstituteSystem.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentSubjectPageRefac : ContentPage
    {
        
        public StudentSubjectPageRefac()
        {
            InitializeComponent();

        }
    }
}
