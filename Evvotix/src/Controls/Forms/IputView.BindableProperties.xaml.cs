/*
 * Declares the public face of the text input: the bindable properties a page sets or binds, and
 * the fields for the elements the XAML part names. None of these properties has a change callback
 * here, so this class never pushes values into its elements itself; they only hold values for the
 * markup to bind to. The constructor's single call to InitializeComponent is what builds the
 * element tree and fills the fields, so any use of them has to come after it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Controls.Forms
{
    /// <summary>
    /// The constructor, the bindable properties and the named elements that InitializeComponent
    /// (IputView.xaml.cs) binds to and fills in. Value is TwoWay, so what the user types reaches
    /// the bound property.
    /// </summary>
    public partial class IputView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(IputView), string.Empty);

        /// <summary>
        /// TwoWay is the default binding mode, so a page binding without a mode still gets typed
        /// text written back to its property.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(IputView), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(IputView), string.Empty);

        public static readonly BindableProperty ErrorsProperty =
            BindableProperty.Create(nameof(Errors), typeof(string), typeof(IputView), string.Empty);

        /// <summary>
        /// Defaults to true and Errors to empty, so a new input starts in the valid state with no
        /// message.
        /// </summary>
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(IputView), true);

        public static readonly BindableProperty IsRequiredProperty =
            BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(IputView), false);

        /// <summary>
        /// Keyboard.Default is the plain text keyboard.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(IputView), Keyboard.Default);

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(IputView), false);

        public static readonly BindableProperty IsMultiLineProperty =
            BindableProperty.Create(nameof(IsMultiLine), typeof(bool), typeof(IputView), false);

        public static readonly BindableProperty IsEntryEnabledProperty =
            BindableProperty.Create(nameof(IsEntryEnabled), typeof(bool), typeof(IputView), true);

        /// <summary>
        /// -1 is the value Xamarin.Forms uses for no size request on HeightRequest and
        /// WidthRequest.
        /// </summary>
        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(IputView), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(IputView), -1d);

        /// <summary>
        /// Defaults to Start, so text lines up at the leading edge unless a page asks otherwise.
        /// </summary>
        public static readonly BindableProperty NewHorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(NewHorizontalTextAlignment), typeof(TextAlignment), typeof(IputView), TextAlignment.Start);

        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(IputView), TextAlignment.Start);

        /// <summary>
        /// Off by default; EditCommand has no default value and so is null until a page sets it.
        /// </summary>
        public static readonly BindableProperty ShowEditIconProperty =
            BindableProperty.Create(nameof(ShowEditIcon), typeof(bool), typeof(IputView), false);

        public static readonly BindableProperty EditCommandProperty =
            BindableProperty.Create(nameof(EditCommand), typeof(ICommand), typeof(IputView));

        /// <summary>
        /// These stay null until InitializeComponent has run, so nothing may read them earlier.
        /// </summary>
        private IputView inputView;
        private Grid frameEntry;
        private Frame frameEditor;

        public IputView()
        {
            // Must stay the first step: later code that relies on the named elements assumes they
            // already exist.
            InitializeComponent();
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Errors
        {
            get => (string)GetValue(ErrorsProperty);
            set => SetValue(ErrorsProperty, value);
        }

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public bool IsMultiLine
        {
            get => (bool)GetValue(IsMultiLineProperty);
            set => SetValue(IsMultiLineProperty, value);
        }

        public bool IsEntryEnabled
        {
            get => (bool)GetValue(IsEntryEnabledProperty);
            set => SetValue(IsEntryEnabledProperty, value);
        }

        public double NewHeight
        {
            get => (double)GetValue(NewHeightProperty);
            set => SetValue(NewHeightProperty, value);
        }

        public double NewWidth
        {
            get => (double)GetValue(NewWidthProperty);
            set => SetValue(NewWidthProperty, value);
        }

        public TextAlignment NewHorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(NewHorizontalTextAlignmentProperty);
            set => SetValue(NewHorizontalTextAlignmentProperty, value);
        }

        /// <summary>
        /// The alignment some pages ask for on multi-line inputs; the entry itself follows
        /// NewHorizontalTextAlignment.
        /// </summary>
        public TextAlignment HorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }

        public bool ShowEditIcon
        {
            get => (bool)GetValue(ShowEditIconProperty);
            set => SetValue(ShowEditIconProperty, value);
        }

        public ICommand EditCommand
        {
            get => (ICommand)GetValue(EditCommandProperty);
            set => SetValue(EditCommandProperty, value);
        }
    }
}
