namespace Evvotix.Views {
    using Xamarin.Forms;
    
    
    public partial class InvitationsPage : ContentPage {
        
        public InvitationsPage() {
            // Loads the page's XAML layout; elements named in the markup stay null until this
            // runs.
            this.InitializeComponent();
        }
    }
}
