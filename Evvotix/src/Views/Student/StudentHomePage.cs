/*
 * Builds, in code, one cell of the student home page's subject grid: a fixed-height card that
 * shows the subject's icon on a gray panel, with a white pill holding the subject name overlapping
 * its bottom edge. Data triggers change the card's margin and panel color depending on whether the
 * IndexConverter2 converter reports the item as "even" or "odd". FindByName and FindResource
 * supply the converter, the named page and container, and the icon height by searching the
 * parentValues sequence, and FindResource then falls back to the application resources.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PancakeView;

namespace Evvotix.Views.Student
{
    public partial class StudentHomePage : ContentPage
    {
        private sealed partial class SubjectItemTemplate
        {
            internal object LoadDataTemplate()
            {
                // The outer grid is the flex item itself, so its 190 height fixes each row of the
                // subject layout while its width comes from the basis below.
                var container = new Grid
                {
                    Margin = new Thickness(5),
                    HeightRequest = 190,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };
                // A relative basis is a fraction of the container width, so 0.5 on a phone puts
                // two cards in each row and 0.33 on a tablet puts three.
                FlexLayout.SetBasis(container, new OnIdiom<FlexBasis>
                {
                    Phone = new FlexBasis(0.5f, true),
                    Tablet = new FlexBasis(0.33f, true)
                });
                container.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var card = new Grid
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                card.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                Grid.SetColumn(card, 0);
                // If the converter returns anything other than "even" or "odd", neither trigger
                // fires and the card keeps its zero margin. The extra 30 top margin for "odd"
                // items staggers neighbouring cards vertically.
                card.Triggers.Add(new DataTrigger(typeof(Grid))
                {
                    Binding = CreateIndexBinding(),
                    Value = "even",
                    Setters = { new Setter { Property = View.MarginProperty, Value = new Thickness(15) } }
                });
                card.Triggers.Add(new DataTrigger(typeof(Grid))
                {
                    Binding = CreateIndexBinding(),
                    Value = "odd",
                    Setters = { new Setter { Property = View.MarginProperty, Value = new Thickness(15, 30, 15, 15) } }
                });

                var frame = new Frame
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    CornerRadius = 10f,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The frame and the title pill both sit in row 0, so they overlap, and the pill's
                // End alignment places it over the bottom of the frame.
                Grid.SetRow(frame, 0);

                var iconHolder = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.FromHex("#F4F4F4"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 5,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // These triggers use the same index binding as the card's, so an item's margin and
                // panel shade always switch together; unmatched values keep the #F4F4F4 default.
                iconHolder.Triggers.Add(new DataTrigger(typeof(StackLayout))
                {
                    Binding = CreateIndexBinding(),
                    Value = "even",
                    Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#dad9d9") } }
                });
                iconHolder.Triggers.Add(new DataTrigger(typeof(StackLayout))
                {
                    Binding = CreateIndexBinding(),
                    Value = "odd",
                    Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#e2e2e2") } }
                });

                var tap = new TapGestureRecognizer();
                // The command is read from the named page's BindingContext because this cell's own
                // BindingContext is the subject item. The parameter binding "." passes that whole
                // item to the command.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OnSelectedSubjectCommand", source: FindByName("page")));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                iconHolder.GestureRecognizers.Add(tap);

                // The "iconheight" resource must resolve to a boxed double, because the cast
                // throws if the lookup returns null or a value of another type.
                var icon = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = (double)FindResource("iconheight"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Margin = new OnIdiom<Thickness>
                    {
                        Phone = new Thickness(0, 0, 0, 0),
                        Tablet = new Thickness(10, 10, 10, 10)
                    }
                };
                Grid.SetColumn(icon, 0);
                icon.SetBinding(CachedImage.SourceProperty, new Binding("IconOfSlider"));
                iconHolder.Children.Add(icon);

                frame.Content = iconHolder;
                card.Children.Add(frame);

                // TranslationY moves the pill 20 units down after layout without changing its
                // arranged size, so it hangs partly below the card.
                var titleHolder = new PancakeView
                {
                    Margin = new OnIdiom<Thickness>
                    {
                        Tablet = new Thickness(15, 0, 15, 0),
                        Phone = new Thickness(10, 0, 10, 0)
                    },
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White,
                    CornerRadius = new CornerRadius(15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TranslationY = 20,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetRow(titleHolder, 0);

                var title = new Label
                {
                    Margin = new OnIdiom<Thickness>
                    {
                        Tablet = new Thickness(0, 10, 0, 10),
                        Phone = new Thickness(0, 5, 0, 5)
                    },
                    FontSize = new OnIdiom<double>
                    {
                        Tablet = 14,
                        Phone = 12
                    },
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black
                };
                title.SetBinding(Label.TextProperty, new Binding("SubjectName"));

                titleHolder.Content = title;
                card.Children.Add(titleHolder);
                container.Children.Add(card);
                return container;
            }

            /// <summary>
            /// A new Binding is created for each trigger because a Binding instance is attached to
            /// a single target. The converter gets the "flexContainer2" element as its parameter.
            /// </summary>
            private Binding CreateIndexBinding()
            {
                return new Binding(".", converter: (IValueConverter)FindResource("IndexConverter2"), converterParameter: FindByName("flexContainer2"));
            }

            /// <summary>
            /// Returns the first match found while walking parentValues in order, checking the name
            /// scope of each bindable parent. Parents without a scope are skipped through the
            /// null-conditional call, and null is returned when no scope knows the name.
            /// </summary>
            private object FindByName(string name)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is BindableObject bindable)
                    {
                        INameScope scope = NameScope.GetNameScope(bindable);
                        object found = scope?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                return null;
            }

            /// <summary>
            /// Looks up the key in each visual parent's own Resources, in parentValues order, and
            /// then in Application.Current.Resources. It returns null when the key is found
            /// nowhere, which callers that cast the result must allow for.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                        return value;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;
                return null;
            }
        }
    }
}
