/*
 * Page that loads party.html from a platform-supplied base URL into its web view.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrizePopup : ContentPage
    {
        public interface IBaseUrl { string Get(); }
        public PrizePopup()
        {
            InitializeComponent();

            var source = new UrlWebViewSource();
            // The strings are joined as they are, so the base URL returned must already end with a
            // path separator.
            source.Url = DependencyService.Get<IBaseUrl>().Get() + "party.html";
            animationwebview.Source = source;
        }
    }
}
