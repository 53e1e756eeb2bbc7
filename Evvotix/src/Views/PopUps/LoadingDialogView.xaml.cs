/*
 * Builds a Frame whose content and layout come entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingDialogView : Frame
    {
        public LoadingDialogView()
        {
            InitializeComponent();
        }
    }
}
