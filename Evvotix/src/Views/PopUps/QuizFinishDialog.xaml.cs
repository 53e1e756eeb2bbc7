/*
 * Code-behind for a frame-based dialog view whose layout comes from compiled XAML.
 */
using Prism.Services.Dialogs.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizFinishDialog : Frame
    {
        /// <summary>
        /// Builds the child elements declared in the XAML markup.
        /// </summary>
        public QuizFinishDialog() => InitializeComponent();
    }
}
