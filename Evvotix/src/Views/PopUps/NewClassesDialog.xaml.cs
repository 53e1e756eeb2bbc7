/*
 * Compiled-XAML Frame popup whose code-behind only builds its markup-defined content.
 */
using Prism.Mvvm;
using Prism.Services.Dialogs;
using Evvotix.ViewModels.PopUps;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewClassesDialog : Frame {
        public NewClassesDialog() {
            // Builds the XAML-declared children; without it the frame stays empty.
            InitializeComponent();
        }
    }
}
