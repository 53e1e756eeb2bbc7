/*
 * Frame subclass whose content is declared in its XAML, compiled at build time.
 */
using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizLessonDialog : Frame
    {
        public QuizLessonDialog()
        {
            // XAML-declared children exist only after this call.
            InitializeComponent();
        }
    }
}
