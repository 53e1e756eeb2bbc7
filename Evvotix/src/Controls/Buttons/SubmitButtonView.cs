/*
 * Builds a tappable button from a rounded Frame wrapping a centred Label. The label and frame take
 * their text, font size and size from the view's own bindable properties, so callers style it
 * entirely through those. A tap goes through one tap recognizer to RunAction, which checks the
 * view and the command before running it. ShowFrame and HasBackground both feed one colour
 * routine, called once at construction and again whenever either changes.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Controls.Buttons
{
    /// <summary>
    /// The app's yellow submit button: a rounded frame holding ButtonText. A tap runs ActionCommand
    /// with ActionCommandParmater, when the view is enabled and the command can execute. Pages that
    /// attach TouchEffect.Command to the view instead leave ActionCommand unset.
    /// </summary>
    public class SubmitButtonView : ContentView
    {
        /// <summary>
        /// The same yellow serves as the border and as the fill; UpdateFrameLook swaps either one
        /// for transparent.
        /// </summary>
        private static readonly Color ButtonColor = Color.FromHex("#FFD140");

        public static readonly BindableProperty ButtonTextProperty =
            BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(SubmitButtonView), string.Empty);

        public static readonly BindableProperty ButtonFontSizeProperty =
            BindableProperty.Create(nameof(ButtonFontSize), typeof(double), typeof(SubmitButtonView), 20d);

        // ButtonHeight and ButtonWidth default to -1 (unset), so the frame then fits its text.
        public static readonly BindableProperty ButtonHeightProperty =
            BindableProperty.Create(nameof(ButtonHeight), typeof(double), typeof(SubmitButtonView), -1d);

        public static readonly BindableProperty ButtonWidthProperty =
            BindableProperty.Create(nameof(ButtonWidth), typeof(double), typeof(SubmitButtonView), -1d);

        /// <summary>
        /// No default is given, so ActionCommand is null until a page binds it, and RunAction then
        /// does nothing.
        /// </summary>
        public static readonly BindableProperty ActionCommandProperty =
            BindableProperty.Create(nameof(ActionCommand), typeof(ICommand), typeof(SubmitButtonView));

        // The spelling "Parmater" is the one the pages use.
        public static readonly BindableProperty ActionCommandParmaterProperty =
            BindableProperty.Create(nameof(ActionCommandParmater), typeof(object), typeof(SubmitButtonView));

        /// <summary>
        /// False hides the frame's fill and border, so only the text shows.
        /// </summary>
        public static readonly BindableProperty ShowFrameProperty =
            BindableProperty.Create(nameof(ShowFrame), typeof(bool), typeof(SubmitButtonView), true,
                propertyChanged: OnFrameLookChanged);

        /// <summary>
        /// False keeps the border but makes the fill transparent.
        /// </summary>
        public static readonly BindableProperty HasBackgroundProperty =
            BindableProperty.Create(nameof(HasBackground), typeof(bool), typeof(SubmitButtonView), true,
                propertyChanged: OnFrameLookChanged);

        /// <summary>
        /// Kept as a field so UpdateFrameLook can recolour the frame after construction.
        /// </summary>
        private readonly Frame buttonFrame;

        public SubmitButtonView()
        {
            var buttonLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            // The bindings use this view as their source, so they read its properties whatever
            // BindingContext the page gives it.
            buttonLabel.SetBinding(Label.TextProperty, new Binding(nameof(ButtonText), source: this));
            buttonLabel.SetBinding(Label.FontSizeProperty, new Binding(nameof(ButtonFontSize), source: this));

            buttonFrame = new Frame
            {
                Padding = new Thickness(5, 0),
                CornerRadius = 10,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Content = buttonLabel
            };
            // A request of -1 leaves the frame's size unset, so with the defaults it measures to
            // its label plus the 5-unit side padding.
            buttonFrame.SetBinding(HeightRequestProperty, new Binding(nameof(ButtonHeight), source: this));
            buttonFrame.SetBinding(WidthRequestProperty, new Binding(nameof(ButtonWidth), source: this));
            // The recognizer's own command always runs, and all the checks live in RunAction.
            buttonFrame.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(RunAction) });
            // The propertyChanged callbacks fire only when a value changes, so without this call
            // the default true/true look would never be applied.
            UpdateFrameLook();

            Content = buttonFrame;
        }

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public double ButtonFontSize
        {
            get => (double)GetValue(ButtonFontSizeProperty);
            set => SetValue(ButtonFontSizeProperty, value);
        }

        public double ButtonHeight
        {
            get => (double)GetValue(ButtonHeightProperty);
            set => SetValue(ButtonHeightProperty, value);
        }

        public double ButtonWidth
        {
            get => (double)GetValue(ButtonWidthProperty);
            set => SetValue(ButtonWidthProperty, value);
        }

        public ICommand ActionCommand
        {
            get => (ICommand)GetValue(ActionCommandProperty);
            set => SetValue(ActionCommandProperty, value);
        }

        public object ActionCommandParmater
        {
            get => GetValue(ActionCommandParmaterProperty);
            set => SetValue(ActionCommandParmaterProperty, value);
        }

        public bool ShowFrame
        {
            get => (bool)GetValue(ShowFrameProperty);
            set => SetValue(ShowFrameProperty, value);
        }

        public bool HasBackground
        {
            get => (bool)GetValue(HasBackgroundProperty);
            set => SetValue(HasBackgroundProperty, value);
        }

        private void RunAction()
        {
            // Each value is read once, so the same command and parameter are both checked and
            // executed.
            var command = ActionCommand;
            var parameter = ActionCommandParmater;
            // A disabled view, an unset command or a refusing CanExecute each make the tap a
            // no-op. Pages that use TouchEffect instead rely on the unset case.
            if (IsEnabled && command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }

        /// <summary>
        /// The callback is static, so it casts the bindable back to recolour that particular
        /// instance.
        /// </summary>
        private static void OnFrameLookChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SubmitButtonView)bindable).UpdateFrameLook();
        }

        private void UpdateFrameLook()
        {
            buttonFrame.BorderColor = ShowFrame ? ButtonColor : Color.Transparent;
            // For example, ShowFrame true with HasBackground false gives a yellow border with a
            // clear fill, while ShowFrame false gives both clear whatever HasBackground holds.
            buttonFrame.BackgroundColor = ShowFrame && HasBackground ? ButtonColor : Color.Transparent;
        }
    }
}
