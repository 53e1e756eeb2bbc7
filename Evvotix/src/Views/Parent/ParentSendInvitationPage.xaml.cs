/*
 * Code-behind for a Xamarin.Forms page that only loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace Evvotix.Views.Parent
{
    public partial class ParentSendInvitationPage : ContentPage
    {
        public ParentSendInvitationPage()
        {
            InitializeComponent();
        }
    }
}
