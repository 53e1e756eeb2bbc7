/*
 * Defines a Frame-based view whose layout comes entirely from its compiled XAML markup, loaded at
 * construction.
 */
using Prism.Services.Dialogs.Xaml;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizActivityFinishDialog : Frame
    {
        public QuizActivityFinishDialog()
        {
            // Builds the XAML-declared content; named elements are null until this call returns.
            InitializeComponent();
        }
    }
}
