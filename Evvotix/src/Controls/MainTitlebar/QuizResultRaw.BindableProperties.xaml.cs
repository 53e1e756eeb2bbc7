/*
 * Gives QuizResultRaw its bindable property fields and a typed CLR property over each one; every
 * wrapper is a plain GetValue or SetValue with a cast. The fields are static readonly with no
 * initializer, so only a static constructor of the class can assign them, and each wrapper relies
 * on that having happened. Until then a field is null. IconSource is the only property here with
 * behavior of its own: OnImageEventNameChanged copies each new value into ImageSource.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.Controls.MainTitlebar
{
    /// <summary>
    /// The declarations the other two parts use: the bindable property fields the static
    /// constructor (QuizResultRaw.PropertyDefaults) fills in, their CLR properties, the IconSource change handler,
    /// and the two named elements InitializeComponent (QuizResultRaw) stores.
    /// </summary>
    public partial class QuizResultRaw
    {
        /// <summary>
        /// Each field must be assigned exactly once in the static constructor, because readonly
        /// forbids any later assignment. A field left unassigned stays null for the life of the
        /// program.
        /// </summary>
        public static readonly BindableProperty TitleProperty;
        public static readonly BindableProperty TitleColorProperty;
        public static readonly BindableProperty SecondTitleProperty;
        public static readonly BindableProperty SecondTitleColorProperty;
        public static readonly BindableProperty SecondTitleSpanProperty;
        public static readonly BindableProperty SecondTitleSpanColorProperty;
        public static readonly BindableProperty ShowReportIconProperty;
        public static readonly BindableProperty ButtonTextProperty;
        public static readonly BindableProperty LabeltTextProperty;
        public static readonly BindableProperty NewWidthProperty;
        public static readonly BindableProperty NewHeightProperty;
        /// <summary>
        /// Its change handler casts newValue to ImageSource, so any value stored here must be an
        /// ImageSource or null.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty;
        public static readonly BindableProperty ImageSourceProperty;
        public static readonly BindableProperty TitleFontSizeProperty;
        public static readonly BindableProperty IconFontProperty;
        public static readonly BindableProperty SecondFontSizeProperty;
        public static readonly BindableProperty TitleTextAlignmentProperty;
        public static readonly BindableProperty IsCurvedProperty;
        public static readonly BindableProperty ImageSourceOfProperty;
        public static readonly BindableProperty NewHorizontalOptionsProperty;
        public static readonly BindableProperty NewFillProperty;
        public static readonly BindableProperty IconSizeProperty;
        public static readonly BindableProperty IconRadiusProperty;
        public static readonly BindableProperty ActionCommandProperty;
        public static readonly BindableProperty ActionCommandParameterProperty;

        /// <summary>
        /// Both start as null. Code that reads them before they are assigned gets null, not the
        /// elements.
        /// </summary>
        private QuizResultRaw quizResult;
        private Image iconimage;

        /// <summary>
        /// Every wrapper goes only through GetValue and SetValue, so bindings, styles and XAML see
        /// the same value the code does; no wrapper adds logic of its own.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }

        public string SecondTitle
        {
            get => (string)GetValue(SecondTitleProperty);
            set => SetValue(SecondTitleProperty, value);
        }

        public Color SecondTitleColor
        {
            get => (Color)GetValue(SecondTitleColorProperty);
            set => SetValue(SecondTitleColorProperty, value);
        }

        public string SecondTitleSpan
        {
            get => (string)GetValue(SecondTitleSpanProperty);
            set => SetValue(SecondTitleSpanProperty, value);
        }

        public Color SecondTitleSpanColor
        {
            get => (Color)GetValue(SecondTitleSpanColorProperty);
            set => SetValue(SecondTitleSpanColorProperty, value);
        }

        public bool ShowReportIcon
        {
            get => (bool)GetValue(ShowReportIconProperty);
            set => SetValue(ShowReportIconProperty, value);
        }

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public string LabeltText
        {
            get => (string)GetValue(LabeltTextProperty);
            set => SetValue(LabeltTextProperty, value);
        }

        public double NewWidth
        {
            get => (double)GetValue(NewWidthProperty);
            set => SetValue(NewWidthProperty, value);
        }

        public double NewHeight
        {
            get => (double)GetValue(NewHeightProperty);
            set => SetValue(NewHeightProperty, value);
        }

        /// <summary>
        /// Setting IconSource also sets ImageSource to the same value through
        /// OnImageEventNameChanged, and a null IconSource clears ImageSource too. Whichever of the
        /// two was set last decides the picture. Setting IconSource to the value it already holds
        /// raises no change, so ImageSource then keeps whatever was set on it directly.
        /// </summary>
        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        /// <summary>
        /// ImageSource can be written in two ways: directly, or indirectly by each change to
        /// IconSource.
        /// </summary>
        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public double TitleFontSize
        {
            get => (double)GetValue(TitleFontSizeProperty);
            set => SetValue(TitleFontSizeProperty, value);
        }

        public string IconFont
        {
            get => (string)GetValue(IconFontProperty);
            set => SetValue(IconFontProperty, value);
        }

        public double SecondFontSize
        {
            get => (double)GetValue(SecondFontSizeProperty);
            set => SetValue(SecondFontSizeProperty, value);
        }

        public TextAlignment TitleTextAlignment
        {
            get => (TextAlignment)GetValue(TitleTextAlignmentProperty);
            set => SetValue(TitleTextAlignmentProperty, value);
        }

        public bool IsCurved
        {
            get => (bool)GetValue(IsCurvedProperty);
            set => SetValue(IsCurvedProperty, value);
        }

        public ImageSource ImageSourceOf
        {
            get => (ImageSource)GetValue(ImageSourceOfProperty);
            set => SetValue(ImageSourceOfProperty, value);
        }

        public LayoutOptions NewHorizontalOptions
        {
            get => (LayoutOptions)GetValue(NewHorizontalOptionsProperty);
            set => SetValue(NewHorizontalOptionsProperty, value);
        }

        public Brush NewFill
        {
            get => (Brush)GetValue(NewFillProperty);
            set => SetValue(NewFillProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public double IconRadius
        {
            get => (double)GetValue(IconRadiusProperty);
            set => SetValue(IconRadiusProperty, value);
        }

        public ICommand ActionCommand
        {
            get => (ICommand)GetValue(ActionCommandProperty);
            set => SetValue(ActionCommandProperty, value);
        }

        public object ActionCommandParameter
        {
            // Returns the stored object with no cast, so a parameter of any type can be kept here.
            get => GetValue(ActionCommandParameterProperty);
            set => SetValue(ActionCommandParameterProperty, value);
        }

        /// <summary>
        /// IconSource is a second way to give the row its picture: a new IconSource becomes
        /// ImageSource, which the icon image is bound to.
        /// </summary>
        private static void OnImageEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((QuizResultRaw)bindable).ImageSource = (ImageSource)newValue;
        }
    }
}
