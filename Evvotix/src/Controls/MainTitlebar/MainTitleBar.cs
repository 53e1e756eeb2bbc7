/*
 * Shows Title in one bold, white, centered label that makes up the bar's whole content. The label
 * reads Title through a binding whose source is the bar itself, so the page's BindingContext
 * doesn't affect it.
 */
using Xamarin.Forms;

namespace Evvotix.Controls.MainTitlebar
{
    /// <summary>
    /// A plain title bar showing Title. Source names the screen that shows the bar (for example
    /// "Setting"); the bar only keeps it.
    /// </summary>
    public class MainTitleBar : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(MainTitleBar), string.Empty);

        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(string), typeof(MainTitleBar), string.Empty);

        public MainTitleBar()
        {
            // The margin is 15 on the left and right and 10 above and below. CenterAndExpand
            // centers the text across the whole width of the bar.
            var titleLabel = new Label
            {
                Margin = new Thickness(15, 10),
                FontAttributes = FontAttributes.Bold,
                FontSize = 20d,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            Content = titleLabel;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }
    }
}
