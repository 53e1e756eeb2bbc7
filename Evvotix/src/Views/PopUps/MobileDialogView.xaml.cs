/*
 * Frame-based view whose child content is built from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobileDialogView : Frame
    {
        public MobileDialogView()
        {
            InitializeComponent();
        }
    }
}
