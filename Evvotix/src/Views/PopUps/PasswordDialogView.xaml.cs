/*
 * Code-behind for a XAML view compiled at build time; it only loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordDialogView
    {
        public PasswordDialogView()
        {
            InitializeComponent();
        }
    }
}
