/*
 * Code-behind for a Frame-based popup view whose entire layout is declared in its paired XAML.
 */
using Prism.Mvvm;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizActivityExitDialog : Frame
    {
        public QuizActivityExitDialog()
        {
            // Builds the XAML-declared children; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
