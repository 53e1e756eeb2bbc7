/*
 * Popup view built on a Frame, with its layout defined in build-time compiled XAML.
 */
using Prism.Services.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassesDialog : Frame
    {
        public ClassesDialog()
        {
            // Loads the XAML-declared content; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
