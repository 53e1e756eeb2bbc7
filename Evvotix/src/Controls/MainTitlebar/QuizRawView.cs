/*
 * Builds a rounded card of three stacked labels. Title goes straight to its label through a
 * binding on the control. QuizType, DateTime and Count each trigger OnDetailsChanged, which calls
 * UpdateDetails to rebuild the type line and the count line from the current values. The
 * constructor calls UpdateDetails once itself, since default values raise no change callback.
 */
using System;
using Xamarin.Forms;

namespace Evvotix.Controls.MainTitlebar
{
    /// <summary>
    /// A rounded row for a teacher's quiz or assignment: Title, then QuizType with DateTime, and
    /// the number of students (Count). DateTime is left out while it has no value.
    /// </summary>
    public class QuizRawView : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(QuizRawView), string.Empty);

        public static readonly BindableProperty QuizTypeProperty =
            BindableProperty.Create(nameof(QuizType), typeof(string), typeof(QuizRawView), string.Empty,
                propertyChanged: OnDetailsChanged);

        public static readonly BindableProperty CountProperty =
            BindableProperty.Create(nameof(Count), typeof(int), typeof(QuizRawView), 0,
                propertyChanged: OnDetailsChanged);

        /// <summary>
        /// UpdateDetails treats default(DateTime) as having no date, so that exact value is never
        /// shown.
        /// </summary>
        public static readonly BindableProperty DateTimeProperty =
            BindableProperty.Create(nameof(DateTime), typeof(DateTime), typeof(QuizRawView), default(DateTime),
                propertyChanged: OnDetailsChanged);

        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(QuizRawView), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(QuizRawView), -1d);

        /// <summary>
        /// Their text is set only in UpdateDetails, not by bindings, so these two are kept in
        /// fields.
        /// </summary>
        private readonly Label typeLabel;
        private readonly Label countLabel;

        public QuizRawView()
        {
            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            typeLabel = new Label { FontSize = 14d, TextColor = Color.Gray };
            countLabel = new Label { FontSize = 14d, TextColor = Color.Gray };

            var rowFrame = new Frame
            {
                Padding = new Thickness(15, 5),
                BackgroundColor = Color.FromHex("#F4F4F4"),
                CornerRadius = 20,
                HasShadow = false,
                Content = new StackLayout
                {
                    Spacing = 0d,
                    VerticalOptions = LayoutOptions.Center,
                    Children = { titleLabel, typeLabel, countLabel }
                }
            };
            rowFrame.SetBinding(HeightRequestProperty, new Binding(nameof(NewHeight), source: this));
            rowFrame.SetBinding(WidthRequestProperty, new Binding(nameof(NewWidth), source: this));
            // Runs after typeLabel and countLabel exist. Without it, the count line would stay
            // empty until Count changed, since the default of 0 raises no callback.
            UpdateDetails();

            Content = rowFrame;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string QuizType
        {
            get => (string)GetValue(QuizTypeProperty);
            set => SetValue(QuizTypeProperty, value);
        }

        public int Count
        {
            get => (int)GetValue(CountProperty);
            set => SetValue(CountProperty, value);
        }

        public DateTime DateTime
        {
            get => (DateTime)GetValue(DateTimeProperty);
            set => SetValue(DateTimeProperty, value);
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

        private static void OnDetailsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((QuizRawView)bindable).UpdateDetails();
        }

        private void UpdateDetails()
        {
            // A null QuizType is treated as empty, and the trim means a value of only spaces also
            // counts as empty.
            var type = (QuizType ?? string.Empty).Trim();
            // Only the date part is shown, as year-month-day; the time of day is dropped. When
            // type is empty, the outer Trim removes the leading space, so the line holds just the
            // date.
            typeLabel.Text = DateTime == default(DateTime) ? type : $"{type} {DateTime:yyyy-MM-dd}".Trim();
            // With no type and no date the line is hidden. Because the stack's spacing is zero,
            // the count line then moves straight up under the title.
            typeLabel.IsVisible = typeLabel.Text.Length > 0;
            // Always shown, including for a count of 0, with the number placed after the fixed
            // label text.
            countLabel.Text = $"عدد الطلاب: {Count}";
        }
    }
}
