/*
 * Builds, in code, the visual tree for one item of a subject progress list: a light gray grid
 * holding a rounded white card with a progress ring, a percentage label and the subject name.
 * LoadDataTemplate creates a fresh tree on each call and binds it to the item's SubjectName and
 * CalculatedProgress values. Resources and named elements come from FindResource and FindByName,
 * which walk parentValues in order and, for resources, fall back to the current application.
 * parentValues therefore has to hold the ancestors to search before LoadDataTemplate runs.
 */
namespace Evvotix.Views.Report;

using Evvotix.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public partial class StudentClassAnalyticsPage : ContentPage
{
    private sealed partial class cl
    {
        /// <summary>
        /// Each call returns a new outer Grid, so every list item gets its own controls, name scope
        /// and visual state group.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var itemGrid = new Grid
            {
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } }
            };

            var subjectNameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindResource("TTFFont"),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Start
            };
            // The text follows the SubjectName of whatever binding context the list assigns to
            // this item.
            subjectNameLabel.SetBinding(Label.TextProperty, new Binding("SubjectName", BindingMode.TwoWay));

            var nameScope = new NameScope();
            // The name scope is attached to the item root so the Selected state's TargetName
            // "subjectName" can be resolved to the label; without it that setter has no target.
            NameScope.SetNameScope(itemGrid, nameScope);
            ((INameScope)nameScope).RegisterName("subjectName", subjectNameLabel);
            // StyleId is filled only when it is still null, so a value set earlier is kept.
            if (subjectNameLabel.StyleId == null)
            {
                subjectNameLabel.StyleId = "subjectName";
            }

            // When the list marks the item Selected, the label background turns gray; Normal has
            // no setters, so returning to Normal removes that setter and restores the label's own
            // background.
            var commonStates = new VisualStateGroup
            {
                Name = "CommonStates",
                States =
                {
                    new VisualState { Name = "Normal" },
                    new VisualState
                    {
                        Name = "Selected",
                        Setters = { new Setter { TargetName = "subjectName", Property = VisualElement.BackgroundColorProperty, Value = Color.Gray } }
                    }
                }
            };
            VisualStateManager.GetVisualStateGroups(itemGrid).Add(commonStates);

            var androidRing = new ProgressRing
            {
                HeightRequest = 120,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 150
            };
            // The ring spans all three rows of the content grid, so it sits behind the percentage
            // label in the middle row.
            Grid.SetRow(androidRing, 0);
            Grid.SetRowSpan(androidRing, 3);
            androidRing.SetValue(ProgressRing.AnimationLengthProperty, 4000u);
            // The ring and the percentage text bind to the same CalculatedProgress value, so they
            // stay in step.
            androidRing.SetBinding(ProgressBar.ProgressProperty, new Binding("CalculatedProgress"));
            androidRing.SetValue(ProgressRing.RingBaseColorProperty, Color.LightGray);
            // The ring colour comes from the converter applied to the whole item ("."), with a
            // Binding to MyCollectionView's BindingContext passed as the parameter; if FindByName
            // finds no such name, that Binding gets a null source.
            androidRing.SetBinding(ProgressRing.RingProgressColorProperty, new Binding(".",
                converter: (IValueConverter)FindResource("BiChartColorConverter"),
                converterParameter: new Binding("BindingContext", source: FindByName("MyCollectionView"))));
            androidRing.SetValue(ProgressRing.RingThicknessProperty, 10d);

            var iosRing = new ProgressRing
            {
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 150
            };
            Grid.SetRow(iosRing, 0);
            Grid.SetRowSpan(iosRing, 3);
            iosRing.SetValue(ProgressRing.AnimationLengthProperty, 4000u);
            iosRing.SetBinding(ProgressBar.ProgressProperty, new Binding("CalculatedProgress"));
            // This variant uses two fixed colours instead of the converter.
            iosRing.SetValue(ProgressRing.RingBaseColorProperty, new Xamarin.Forms.Color(0.9294117689132690D, 0.4901960790157318D, 0.1921568661928177D, 1.0D));
            iosRing.SetValue(ProgressRing.RingProgressColorProperty, new Xamarin.Forms.Color(0.3568627536296845D, 0.6078431606292725D, 0.8352941274642944D, 1.0D));
            iosRing.SetValue(ProgressRing.RingThicknessProperty, 10d);

            var ringSelector = new OnPlatform<View> { Android = androidRing, iOS = iosRing };

            var progressSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindResource("TTFFont"),
                FontSize = 18
            };
            // The converter's result is formatted with "{0:N0}%", which rounds a numeric result to
            // a whole number, e.g. 72.6 shows as "73%".
            progressSpan.SetBinding(Span.TextProperty, new Binding("CalculatedProgress",
                converter: (IValueConverter)FindResource("StringProgressConverter"),
                stringFormat: "{0:N0}%"));

            var progressLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindResource("TTFFont"),
                FontSize = 13,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center,
                FormattedText = new FormattedString { Spans = { progressSpan } }
            };
            Grid.SetRow(progressLabel, 1);

            // The label sits in the middle row, which takes the remaining height; the outer rows
            // size to content.
            var contentGrid = new Grid
            {
                Margin = new Thickness(0, 5, 0, 0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            // The cast uses OnPlatform's implicit conversion, which yields the ring for the
            // running platform.
            contentGrid.Children.Add((View)ringSelector);
            contentGrid.Children.Add(progressLabel);

            // The stack puts the ring and percentage grid above the subject name on a white
            // background.
            var cardStack = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            cardStack.Children.Add(contentGrid);
            cardStack.Children.Add(subjectNameLabel);

            // Side margins of 5 and a top margin of 10 separate neighbouring cards; zero padding
            // lets the white stack fill the rounded frame.
            var cardFrame = new Frame
            {
                Margin = new Thickness(5, 10, 5, 0),
                Padding = new Thickness(0),
                CornerRadius = 15f,
                HasShadow = false,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = cardStack
            };
            Grid.SetRow(cardFrame, 0);

            itemGrid.Children.Add(cardFrame);
            return itemGrid;
        }

        /// <summary>
        /// Returns the first match from the resources of each VisualElement or Application in
        /// parentValues, then from Application.Current; a missing key gives null, so the casts
        /// above yield null instead of throwing.
        /// </summary>
        private object FindResource(string key)
        {
            foreach (var parent in parentValues)
            {
                if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                    return value;
                if (parent is Application application && application.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var currentValue))
                return currentValue;

            return null;
        }

        /// <summary>
        /// Returns the first non-null match from the name scope of each bindable entry in
        /// parentValues; entries without a scope are skipped, and null is returned if no scope
        /// knows the name.
        /// </summary>
        private object FindByName(string name)
        {
            foreach (var parent in parentValues)
            {
                if (parent is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
                {
                    var found = scope.FindByName(name);
                    if (found != null)
                        return found;
                }
            }

            return null;
        }
    }
}
