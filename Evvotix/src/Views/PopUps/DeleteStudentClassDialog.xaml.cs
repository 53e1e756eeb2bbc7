/*
 * Code-behind for a Frame popup whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteStudentClassDialog : Frame
    {
        public DeleteStudentClassDialog()
        {
            // Loads the XAML-declared children; without this call the Frame stays empty.
            InitializeComponent();
        }
    }
}
