using Xamarin.Forms;

namespace Evvotix.Controls
{
    /// <summary>
    /// A numeric field for the PIN code a payment sends by SMS. Pin is TwoWay, so what the user
    /// types reaches the bound property.
    /// </summary>
    public class PinView : ContentView
    {
        public static readonly BindableProperty PinProperty =
            BindableProperty.Create(nameof(Pin), typeof(string), typeof(PinView), string.Empty, BindingMode.TwoWay);

        public PinView()
        {
            var pinEntry = new Entry
            {
                Keyboard = Keyboard.Numeric,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 24d,
                WidthRequest = 200d,
                Placeholder = "- - - -"
            };
            pinEntry.SetBinding(Entry.TextProperty, new Binding(nameof(Pin), BindingMode.TwoWay, source: this));

            Content = pinEntry;
        }

        public string Pin
        {
            get => (string)GetValue(PinProperty);
            set => SetValue(PinProperty, value);
        }
    }
}
