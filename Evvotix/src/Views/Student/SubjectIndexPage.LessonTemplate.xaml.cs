/*
 * Builds, in code, the view for one lesson row: a horizontal StackLayout holding a label whose
 * text is a dash followed by the bound DisplayName. Tapping the row runs SelectedLessonCommand
 * from the element named "subjindexpage". Named elements and styles are found by walking
 * parentValues, and styles fall back to application resources. Any lookup that finds nothing
 * throws KeyNotFoundException, so building the row fails.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.Views.Student {
    public partial class SubjectIndexPage : ContentPage {
        private sealed partial class ci {
            internal sealed partial class cj {
                internal object LoadDataTemplate() {
                    var stackLayout = new StackLayout {
                        Margin = new Thickness(2.0),
                        BackgroundColor = Color.Transparent,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal
                    };

                    var gestureRecognizer = new TapGestureRecognizer();
                    // The command is read from the named element's BindingContext rather than the
                    // row's own, and the next binding passes the row's item itself as the
                    // parameter.
                    gestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectedLessonCommand", source: FindReference("subjindexpage")));
                    gestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                    stackLayout.GestureRecognizers.Add(gestureRecognizer);

                    var label = new Label {
                        HorizontalOptions = LayoutOptions.Start,
                        VerticalOptions = LayoutOptions.Center,
                        Style = (Style)FindResource("LessonStyle")
                    };

                    var formattedString = new FormattedString();
                    // This literal span only sets a font size of 25; the second span is the only
                    // one that is bound and styled.
                    formattedString.Spans.Add(new Span { Text = " - ", FontSize = 25 });

                    var lessonSpan = new Span();
                    lessonSpan.SetBinding(Span.TextProperty, new Binding("DisplayName"));
                    // If the key is absent, FindResource throws instead of leaving the span with a
                    // default style.
                    lessonSpan.Style = (Style)FindResource("spanLessonStyle");
                    formattedString.Spans.Add(lessonSpan);

                    label.FormattedText = formattedString;
                    stackLayout.Children.Add(label);
                    return stackLayout;
                }

                private object FindReference(string name) {
                    // The first object in parentValues whose name scope resolves the name wins.
                    // Objects that are not BindableObject, or that have no scope, are skipped.
                    foreach (object value in parentValues) {
                        if (value is BindableObject bindable) {
                            INameScope scope = NameScope.GetNameScope(bindable);
                            object found = scope?.FindByName(name);
                            if (found != null)
                                return found;
                        }
                    }
                    throw new KeyNotFoundException($"Can not find the object referenced by `{name}`");
                }

                private object FindResource(string key) {
                    foreach (object value in parentValues) {
                        // Elements are checked in parentValues order, so an earlier dictionary's
                        // entry hides a same-keyed entry further along or in the application.
                        if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object resource))
                            return resource;
                    }
                    // Reached only when no element supplies the key; if Application.Current is
                    // null, execution goes straight to the throw.
                    if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object applicationResource))
                        return applicationResource;
                    throw new KeyNotFoundException($"StaticResource not found for key {key}");
                }
            }
        }
    }
}
