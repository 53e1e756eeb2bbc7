/*
 * Builds a rounded grey field from code, with the picker and the star in one row and an error
 * label below, all bound to this view's own properties with source: this so the page's
 * BindingContext does not affect them. Only Errors has a change callback, which hides the error
 * label whenever the text is null or empty.
 */
using System;
using Xamarin.Forms;

namespace Evvotix.Controls.Forms
{
    /// <summary>
    /// A date field in the style of IputView: a date picker, a star when the date IsRequired, and
    /// the first validation error under it. Value is TwoWay, so the chosen date reaches the bound
    /// property.
    /// </summary>
    public class DateInputView : StackLayout
    {
        /// <summary>
        /// The default is computed once, when the type is first used, so it is the day the app
        /// first touched this class rather than the day each view is created.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(DateTime), typeof(DateInputView), DateTime.Today, BindingMode.TwoWay);

        /// <summary>
        /// errorLabel is assigned in the constructor, which runs before any property can change, so
        /// the callback always finds it; it starts hidden to match the empty default.
        /// </summary>
        public static readonly BindableProperty ErrorsProperty =
            BindableProperty.Create(nameof(Errors), typeof(string), typeof(DateInputView), string.Empty,
                propertyChanged: (bindable, oldValue, newValue) => ((DateInputView)bindable).errorLabel.IsVisible = !string.IsNullOrEmpty((string)newValue));

        public static readonly BindableProperty IsRequiredProperty =
            BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(DateInputView), false);

        /// <summary>
        /// -1 is the value Xamarin.Forms uses for no size request, so by default the frame sizes
        /// itself to its content.
        /// </summary>
        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(DateInputView), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(DateInputView), -1d);

        private readonly Label errorLabel;

        public DateInputView()
        {
            // No spacing, so the error text sits right under the field.
            Spacing = 0d;

            // The lowest minimum keeps the picker from moving an unset date (0001-01-01) and
            // writing that change back to the bound property.
            var datePicker = new DatePicker
            {
                Format = "dd/MM/yyyy",
                MinimumDate = DateTime.MinValue,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            // The binding is TwoWay as well, so both a new Value from the page and a date chosen
            // in the picker travel across.
            datePicker.SetBinding(DatePicker.DateProperty, new Binding(nameof(Value), BindingMode.TwoWay, source: this));

            var requiredLabel = new Label
            {
                Text = "*",
                TextColor = Color.Red,
                VerticalOptions = LayoutOptions.Start
            };
            // The star is shown only while IsRequired is true.
            requiredLabel.SetBinding(IsVisibleProperty, new Binding(nameof(IsRequired), source: this));

            var fieldFrame = new Frame
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#F4F4F4"),
                BorderColor = Color.FromHex("#CACACA"),
                CornerRadius = 20,
                HasShadow = false,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { datePicker, requiredLabel }
                }
            };
            // NewHeight and NewWidth size the frame rather than the whole view, so the error label
            // adds to the height below it.
            fieldFrame.SetBinding(HeightRequestProperty, new Binding(nameof(NewHeight), source: this));
            fieldFrame.SetBinding(WidthRequestProperty, new Binding(nameof(NewWidth), source: this));

            errorLabel = new Label
            {
                FontSize = 12d,
                TextColor = Color.Red,
                IsVisible = false
            };
            errorLabel.SetBinding(Label.TextProperty, new Binding(nameof(Errors), source: this));

            // The order sets the layout: the field first, then the error label under it.
            Children.Add(fieldFrame);
            Children.Add(errorLabel);
        }

        public DateTime Value
        {
            get => (DateTime)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Errors
        {
            get => (string)GetValue(ErrorsProperty);
            set => SetValue(ErrorsProperty, value);
        }

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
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
    }
}
