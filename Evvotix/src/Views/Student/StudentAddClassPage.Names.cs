using Xamarin.Forms;

namespace Evvotix.Views.Student
{
    /// <summary>
    /// The constructor and the named elements the code-built InitializeComponent assigns (what
    /// XamlG would have declared).
    /// </summary>
    public partial class StudentAddClassPage : ContentPage
    {
        private StudentAddClassPage StudentAddClass;
        private Frame studentItem;
        private Frame frame;

        public StudentAddClassPage()
        {
            InitializeComponent();
        }
    }
}
