/*
 * Builds, in code, the view for one subject item: a rounded tile showing an icon bound to
 * ColoredIcon, stacked above a white strip showing SubjectName. Two data triggers switch the
 * tile's colour, height and offset, depending on whether a converter fetched by key returns "even"
 * or "odd" for the item. Resources and named elements are found by walking parentValues in order,
 * with the application's resources as a fallback for the converter. Tapping the tile runs a
 * command read from the BindingContext of the element named "Subjects", with the item itself as
 * the parameter.
 */
using System.Linq;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace Evvotix.Views.Parent
{
    public partial class ChildProfilePage : ContentPage
    {
        private sealed partial class dm
        {
            /// <summary>
            /// Each call builds new views, so no view instance is shared between items.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout();

                var subjectTile = new PancakeView
                {
                    Margin = new Thickness(0),
                    BackgroundColor = Color.Transparent,
                    CornerRadius = new CornerRadius(10),
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    WidthRequest = 160d
                };

                // Both triggers compare the converter's output with a string. If it returns
                // anything other than "even" or "odd", neither fires, and the tile stays
                // transparent with no height request.
                var evenTrigger = new DataTrigger(typeof(PancakeView))
                {
                    Binding = CreateIndexBinding(),
                    Value = "even"
                };
                evenTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#f4f4f4") });
                evenTrigger.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 180d });
                subjectTile.Triggers.Add(evenTrigger);

                var oddTrigger = new DataTrigger(typeof(PancakeView))
                {
                    Binding = CreateIndexBinding(),
                    Value = "odd"
                };
                oddTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#e2e2e2") });
                oddTrigger.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 160d });
                // Odd tiles are 160 high and drawn 10 lower, while even tiles are 180 high with no
                // shift.
                oddTrigger.Setters.Add(new Setter { Property = VisualElement.TranslationYProperty, Value = 10d });
                subjectTile.Triggers.Add(oddTrigger);

                var tapGesture = new TapGestureRecognizer();
                // The command comes from the "Subjects" element's BindingContext rather than from
                // the item, while the "." parameter binding passes the tapped item itself.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SubjectNavigatingCommand", source: FindByName("Subjects")));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                subjectTile.GestureRecognizers.Add(tapGesture);

                var iconGrid = new Grid
                {
                    Margin = new Thickness(15),
                    RowDefinitions = { new RowDefinition { Height = GridLength.Star } },
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var icon = new CachedImage
                {
                    Aspect = Aspect.AspectFit
                };
                Grid.SetRow(icon, 0);
                icon.SetBinding(CachedImage.SourceProperty, new Binding("ColoredIcon"));
                icon.VerticalOptions = LayoutOptions.FillAndExpand;
                iconGrid.Children.Add(icon);

                subjectTile.Content = iconGrid;
                layout.Children.Add(subjectTile);

                // A TranslationY of -15 pulls the strip up by 15 units, and the 15-unit side
                // margins keep it inset from the tile's edges.
                var namePanel = new PancakeView
                {
                    Margin = new Thickness(15, 0, 15, 0),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White,
                    CornerRadius = new CornerRadius(5),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TranslationY = -15d,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };

                var nameLabel = new Label
                {
                    FontSize = 14d,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("SubjectName"));
                nameLabel.TextColor = Color.Black;

                namePanel.Content = nameLabel;
                layout.Children.Add(namePanel);

                return layout;
            }

            /// <summary>
            /// Called once per trigger, so both lookups run twice for each template instance. The
            /// "." path hands the whole item to the converter.
            /// </summary>
            private Binding CreateIndexBinding()
            {
                return new Binding(
                    ".",
                    converter: (IValueConverter)FindResource("IndexConverter"),
                    converterParameter: new Binding("BindingContext", source: FindByName("Subjects")));
            }

            /// <summary>
            /// Returns the first match from the resources of the VisualElements in parentValues,
            /// skipping other objects, then tries the application resources. If nothing is found it
            /// returns null, so the cast in CreateIndexBinding yields no converter.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues.OfType<VisualElement>())
                {
                    if (parent.Resources != null && parent.Resources.TryGetValue(key, out var value))
                        return value;
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }

            /// <summary>
            /// Queries the name scope attached to each BindableObject in parentValues in order and
            /// returns the first non-null match. Objects without a scope are passed over, and null
            /// is returned when nothing matches.
            /// </summary>
            private object FindByName(string name)
            {
                foreach (var parent in parentValues.OfType<BindableObject>())
                {
                    var scope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(parent);
                    var match = scope?.FindByName(name);
                    if (match != null)
                        return match;
                }

                return null;
            }
        }
    }
}
