/*
 * Shows a given web address inside a popup page's web view, with a bindable command that dismisses
 * the popup by popping the top popup page with animation.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentPopUp : Rg.Plugins.Popup.Pages.PopupPage
    {

        public ICommand Close => new Command(Cancel);
        private void Cancel()
        {
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ContentPopUp"/> class.
        /// </summary>
        public ContentPopUp(string url)
        {
            // Binding to the page itself lets the XAML reach Close.
            BindingContext = this;
            this.InitializeComponent();
            // The web view exists only after InitializeComponent, so its source is set last.
            contentwebview.Source = url;
        }
    }
}
