/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeacherQuizResultPage : ContentPage
    {
        public TeacherQuizResultPage()
        {
            // Loads the XAML-declared content into this page.
            InitializeComponent();
        }
    }
}
