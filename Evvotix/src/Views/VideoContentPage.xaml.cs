/*
 * Code-behind for a Xamarin.Forms page whose constructor builds its content from the paired XAML.
 */
using Xamarin.Forms;

namespace Evvotix.Views {
    
    public partial class VideoContentPage : ContentPage {
        
        public VideoContentPage() {
            this.InitializeComponent();
        }
    }
}
