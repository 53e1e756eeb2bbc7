/*
 * Shows a modal popup holding a 300 by 300 rounded white card, centered on screen, with a WebView
 * that loads a page from the Android app's assets. The page behind is dimmed, and tapping the
 * dimmed area closes the popup.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    public class TransparentPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public TransparentPopup()
        {
                    var htmlSource = new HtmlWebViewSource();

            htmlSource.BaseUrl = "file:///android_asset/party.html";

            // A transparent, vertically centered stack whose 30-unit padding keeps the card away
            // from the screen edges.
            StackLayout stackLayout = new StackLayout
            {
                BackgroundColor = Color.Transparent,

                Children =
                        {
                            new Frame {
                                HeightRequest = 300,
                                WidthRequest = 300,
                                CornerRadius = 20,
                                Padding=new Thickness(0,0,0,0),
                                Content = new WebView
                            {
                                Source = "file:///android_asset/party.html",
                                BackgroundColor = Color.White,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand
                            }},

                        },
                
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(30),
               
            };

            Content = stackLayout;
            // Black at 0.4 alpha lets the page underneath show through, darkened.
            BackgroundColor = new Color(0, 0, 0, 0.4);
        }

        protected override bool OnBackgroundClicked()
        {
            // Rg.Plugins.Popup removes the page when this returns true, so a background tap always
            // dismisses it, whatever CloseWhenBackgroundIsClicked holds.
            return true;
        }

        public interface IBaseUrl
        {
            string Get();
        }
    }
}
