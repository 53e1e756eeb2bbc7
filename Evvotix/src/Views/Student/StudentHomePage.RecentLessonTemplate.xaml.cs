/*
 * Builds the row template for the recent-lessons list: a two-row grid whose top row shows the
 * lesson name and a percentage, and whose bottom row holds a progress bar animated to the same
 * value. Tapping a row runs a command taken from the list's binding context, with the tapped row's
 * item as the parameter. Converter and scale resources are looked up on the page first and then on
 * the application.
 */
using System;
using Rg.Plugins.Popup.Services;
using Evvotix.Controls;
using Evvotix.Effects;
using Evvotix.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    public partial class StudentHomePage : ContentPage
    {
        /// <summary>
        /// The factory runs once per realized row, so every row gets its own grid, gesture and
        /// bindings.
        /// </summary>
        private DataTemplate CreateRecentLessonTemplate()
        {
            return new DataTemplate(() =>
            {
                var item = new Grid
                {
                    StyleId = "Item",
                    Margin = new Thickness(30, 0, 0, 0),
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Star }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };

                var tap = new TapGestureRecognizer();
                // The tap's binding context is redirected to the list's context so the command
                // path below resolves on that object instead of on the row item.
                tap.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: recentLessonList));
                tap.SetBinding(TapGestureRecognizer.CommandProperty, "RecentLessonCommand");
                // The command parameter is the row grid's own binding context, which is the lesson
                // item this row shows.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext", source: item));
                item.GestureRecognizers.Add(tap);

                // The star column takes the space left after the auto-sized percentage, so long
                // lesson names are truncated at the tail instead of pushing the percentage out.
                var header = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(header, 0);
                Grid.SetColumn(header, 0);

                var lessonName = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(lessonName, 0);
                Grid.SetColumn(lessonName, 0);
                lessonName.SetBinding(Label.TextProperty, "LessonName");
                header.Children.Add(lessonName);

                var progressText = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    TextColor = Color.FromHex("#49C6A6"),
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(progressText, 0);
                Grid.SetColumn(progressText, 1);
                // Progress goes through the converter first, and the result is then formatted with
                // one decimal place and a percent sign.
                progressText.SetBinding(Label.TextProperty, new Binding("Progress",
                    converter: (IValueConverter)FindTemplateResource("StringProgressConverter"),
                    stringFormat: "{0:N1}%"));
                header.Children.Add(progressText);

                item.Children.Add(header);

                var progressBar = new ProgressBar
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ProgressColor = Color.FromHex("#49C6A6"),
                    ScaleY = (double)FindTemplateResource("progressscale"),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(progressBar, 1);
                Grid.SetColumn(progressBar, 0);
                // The bar's progress is driven through the attached property rather than set
                // directly, with an animation time of 1000 and linear easing.
                progressBar.SetBinding(AttachedProperties.AnimatedProgressProperty, "Progress");
                progressBar.SetValue(AttachedProperties.AnimatedProgressAnimationTimeProperty, 1000);
                progressBar.SetValue(AttachedProperties.AnimatedProgressEasingProperty, "Linear");
                item.Children.Add(progressBar);

                return item;
            });
        }

        private object FindTemplateResource(string key)
        {
            // Page resources take precedence, so a page-level entry overrides an application-level
            // one with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // The dictionary indexer throws if the key is absent here as well.
            return Application.Current.Resources[key];
        }
    }
}
