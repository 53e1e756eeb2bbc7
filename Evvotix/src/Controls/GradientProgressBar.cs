/*
 * Draws a progress bar from code: a grid of two star columns whose widths follow the done
 * fraction, a full-width track frame underneath, a gradient frame in the first column, and a
 * centred percentage label across both. Colour properties and Percentage share one callback that
 * rebuilds the column widths, the gradient brush and the label text and colour, while background,
 * corner radius and font size reach the elements through bindings. The constructor calls the same
 * update once because callbacks do not fire for defaults.
 */
using System;
using Xamarin.Forms;

namespace Evvotix.Controls
{
    /// <summary>
    /// A rounded progress bar whose done part is a gradient from GradientStartColor to
    /// GradientEndColor, with the percentage written on it. Percentage is a fraction (0 to 1).
    /// The text uses TextColor on the done part and AlternativeTextColor while the bar is less
    /// than half done.
    /// </summary>
    public class GradientProgressBar : ContentView
    {
        public static readonly BindableProperty PercentageProperty =
            BindableProperty.Create(nameof(Percentage), typeof(double), typeof(GradientProgressBar), 0d,
                propertyChanged: OnBarChanged);

        public static readonly BindableProperty BarBackgroundColorProperty =
            BindableProperty.Create(nameof(BarBackgroundColor), typeof(Color), typeof(GradientProgressBar), Color.LightGray);

        public static readonly BindableProperty GradientStartColorProperty =
            BindableProperty.Create(nameof(GradientStartColor), typeof(Color), typeof(GradientProgressBar), Color.Blue,
                propertyChanged: OnBarChanged);

        public static readonly BindableProperty GradientEndColorProperty =
            BindableProperty.Create(nameof(GradientEndColor), typeof(Color), typeof(GradientProgressBar), Color.Blue,
                propertyChanged: OnBarChanged);

        /// <summary>
        /// A float, matching Frame.CornerRadius, to which both frames are bound.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(GradientProgressBar), 0f);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(float), typeof(GradientProgressBar), 10f);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(GradientProgressBar), Color.White,
                propertyChanged: OnBarChanged);

        public static readonly BindableProperty AlternativeTextColorProperty =
            BindableProperty.Create(nameof(AlternativeTextColor), typeof(Color), typeof(GradientProgressBar), Color.Black,
                propertyChanged: OnBarChanged);

        private readonly Grid barGrid;
        private readonly Frame doneFrame;
        private readonly Label percentLabel;

        public GradientProgressBar()
        {
            // The track has no padding, so it fills its cell, and its colour and corners come from
            // the bound properties.
            var trackFrame = new Frame { Padding = new Thickness(0), HasShadow = false };
            trackFrame.SetBinding(BackgroundColorProperty, new Binding(nameof(BarBackgroundColor), source: this));
            trackFrame.SetBinding(Frame.CornerRadiusProperty, new Binding(nameof(CornerRadius), source: this));

            // The gradient frame gets no colour binding; its Background brush is set by UpdateBar.
            doneFrame = new Frame { Padding = new Thickness(0), HasShadow = false };
            doneFrame.SetBinding(Frame.CornerRadiusProperty, new Binding(nameof(CornerRadius), source: this));

            percentLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            percentLabel.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));

            // Two star columns share the width in the ratio done : left to do.
            barGrid = new Grid { ColumnSpacing = 0d, RowSpacing = 0d };
            barGrid.ColumnDefinitions.Add(new ColumnDefinition());
            barGrid.ColumnDefinitions.Add(new ColumnDefinition());
            // The order of adding sets the drawing order: the track spans both columns underneath,
            // the gradient frame sits over the first column, and the label spans both columns on
            // top.
            barGrid.Children.Add(trackFrame, 0, 2, 0, 1);
            barGrid.Children.Add(doneFrame, 0, 0);
            barGrid.Children.Add(percentLabel, 0, 2, 0, 1);
            // Must come after the grid and its children exist, since the update writes to all of
            // them, and it is the only place defaults are applied.
            UpdateBar();

            Content = barGrid;
        }

        public double Percentage
        {
            get => (double)GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        public Color BarBackgroundColor
        {
            get => (Color)GetValue(BarBackgroundColorProperty);
            set => SetValue(BarBackgroundColorProperty, value);
        }

        public Color GradientStartColor
        {
            get => (Color)GetValue(GradientStartColorProperty);
            set => SetValue(GradientStartColorProperty, value);
        }

        public Color GradientEndColor
        {
            get => (Color)GetValue(GradientEndColorProperty);
            set => SetValue(GradientEndColorProperty, value);
        }

        public float CornerRadius
        {
            get => (float)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public float FontSize
        {
            get => (float)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Color AlternativeTextColor
        {
            get => (Color)GetValue(AlternativeTextColorProperty);
            set => SetValue(AlternativeTextColorProperty, value);
        }

        private static void OnBarChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((GradientProgressBar)bindable).UpdateBar();
        }

        private void UpdateBar()
        {
            // NaN counts as 0 and other values are clamped to 0..1: for example -0.2 gives 0, 1.5
            // gives 1 and 0.3 stays 0.3.
            var done = double.IsNaN(Percentage) ? 0d : Math.Min(Math.Max(Percentage, 0d), 1d);

            // The two star widths always add up to 1, so done 0.3 gives the gradient three tenths
            // of the width and the track the rest; at 0 or 1 one column gets zero width.
            barGrid.ColumnDefinitions[0].Width = new GridLength(done, GridUnitType.Star);
            barGrid.ColumnDefinitions[1].Width = new GridLength(1d - done, GridUnitType.Star);
            // Hidden at 0 so the rounded frame does not show as a sliver in an empty bar.
            doneFrame.IsVisible = done > 0d;
            // A new brush is built on every update; the points are relative to the frame, so (0,0)
            // to (1,0) runs the gradient from left to right across the done part only.
            doneFrame.Background = new LinearGradientBrush(
                new GradientStopCollection
                {
                    new GradientStop(GradientStartColor, 0f),
                    new GradientStop(GradientEndColor, 1f)
                },
                new Point(0, 0),
                new Point(1, 0));

            // Math.Round rounds halves to even, so 0.374 shows 37% and 0.125 shows 12%.
            percentLabel.Text = $"{Math.Round(done * 100d)}%";
            // At exactly 0.5 TextColor is used; below that the label stands mostly on the track,
            // so AlternativeTextColor is used.
            percentLabel.TextColor = done >= 0.5d ? TextColor : AlternativeTextColor;
        }
    }
}
