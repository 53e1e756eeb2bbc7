/*
 * Registers the bindable properties of this StackLayout-based control, each with a default value,
 * inside a static constructor. That constructor runs once, before the first instance is created,
 * so every property already exists when the instance constructor loads the XAML layout, and any
 * bindings in that layout can resolve against these properties.
 */
using System;
using Xamarin.Forms;

namespace Evvotix.Controls.MainTitlebar
{
    public partial class QuizResultRaw : StackLayout
    {
        /// <summary>
        /// Each Create call records the property name, value type, owner type and default value.
        /// The default applies until a value is set or bound, and ClearValue returns the property
        /// to that default.
        /// </summary>
        static QuizResultRaw()
        {
            TitleProperty =
                BindableProperty.Create(nameof(Title), typeof(String), typeof(QuizResultRaw), String.Empty);

            TitleColorProperty =
                BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(QuizResultRaw), Color.Black);
            SecondTitleProperty =
                BindableProperty.Create(nameof(SecondTitle), typeof(String), typeof(QuizResultRaw), String.Empty);

            SecondTitleColorProperty =
                BindableProperty.Create(nameof(SecondTitleColor), typeof(Color), typeof(QuizResultRaw), Color.Black);
            SecondTitleSpanProperty =
                BindableProperty.Create(nameof(SecondTitleSpan), typeof(String), typeof(QuizResultRaw), String.Empty);

            SecondTitleSpanColorProperty =
                BindableProperty.Create(nameof(SecondTitleSpanColor), typeof(Color), typeof(QuizResultRaw), Color.Black);

            ShowReportIconProperty =
                BindableProperty.Create(nameof(ShowReportIcon), typeof(Boolean), typeof(QuizResultRaw), default(Boolean));

            ButtonTextProperty =
                BindableProperty.Create(nameof(ButtonText), typeof(String), typeof(QuizResultRaw), String.Empty);

            LabeltTextProperty =
                BindableProperty.Create(nameof(LabeltText), typeof(String), typeof(QuizResultRaw), String.Empty);

            // The control defaults to 400 by 80 units wide and high when the consumer sets neither
            // value.
            NewWidthProperty =
                BindableProperty.Create(nameof(NewWidth), typeof(Double), typeof(QuizResultRaw), 400.0);
            NewHeightProperty =
                BindableProperty.Create(nameof(NewHeight), typeof(Double), typeof(QuizResultRaw), 80.0);
            // Setting IconSource to a value that differs from its current one calls
            // OnImageEventNameChanged with the old and new values. A TwoWay binding also lets
            // changes made inside the control flow back to the bound source.
            IconSourceProperty =
             BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(QuizResultRaw), null, BindingMode.TwoWay
             , propertyChanged: OnImageEventNameChanged);

            ImageSourceProperty =
              BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(QuizResultRaw), null, BindingMode.TwoWay);

            // The title defaults to size 16 and the second title to size 14, so the title starts
            // out larger.
            TitleFontSizeProperty =
                BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(QuizResultRaw), 16.0, BindingMode.TwoWay);

            IconFontProperty =
             BindableProperty.Create(nameof(IconFont), typeof(String), typeof(QuizResultRaw), default(String), BindingMode.TwoWay);

            SecondFontSizeProperty =
                BindableProperty.Create(nameof(SecondFontSize), typeof(double), typeof(QuizResultRaw), 14.0, BindingMode.TwoWay);

            TitleTextAlignmentProperty =
                BindableProperty.Create(nameof(TitleTextAlignment), typeof(TextAlignment), typeof(QuizResultRaw), default(TextAlignment), BindingMode.TwoWay);

            IsCurvedProperty =
                BindableProperty.Create(nameof(IsCurved), typeof(Boolean), typeof(QuizResultRaw), default(Boolean));

            ImageSourceOfProperty =
               BindableProperty.Create(nameof(ImageSourceOf), typeof(ImageSource), typeof(ImageSource), default(ImageSource));

            NewHorizontalOptionsProperty =
                BindableProperty.Create(nameof(NewHorizontalOptions), typeof(LayoutOptions), typeof(QuizResultRaw), LayoutOptions.StartAndExpand);

            // This brush is created once here, so every instance that keeps the default fill
            // shares the same brush object.
            NewFillProperty =
                BindableProperty.Create(nameof(NewFill), typeof(Brush), typeof(QuizResultRaw), new SolidColorBrush(Color.FromRgb(244, 244, 244))); // F4F4F4
            IconSizeProperty =
                BindableProperty.Create(nameof(IconSize), typeof(Double), typeof(QuizResultRaw), 50.0);
            // The default radius of 25 is half the default icon size of 50.
            IconRadiusProperty =
                BindableProperty.Create(nameof(IconRadius), typeof(Double), typeof(QuizResultRaw), 25.0);

            // No default value is given, so the command and its parameter stay null until they are
            // set or bound.
            ActionCommandProperty =
             BindableProperty.Create(propertyName: "ActionCommand", returnType: typeof(System.Windows.Input.ICommand), declaringType: typeof(QuizResultRaw));

            ActionCommandParameterProperty =
            BindableProperty.Create(propertyName: "ActionCommandParameter", returnType: typeof(object), declaringType: typeof(QuizResultRaw));
        }

        public QuizResultRaw()
        {
            // This loads the XAML layout. Named child elements are not available before this call
            // returns.
            InitializeComponent();
        }
    }
}
