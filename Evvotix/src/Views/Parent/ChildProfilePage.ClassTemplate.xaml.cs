/*
 * Builds in code the item view for a list: a rounded, light-gray-bordered card with three centered
 * labels bound to the item's ClassName, SubjectName and TeacherName. Tapping the card runs a
 * command taken from the named "classesList" element and passes the tapped item to it. Colors are
 * looked up in the page's resources first, then in the application's resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace Evvotix.Views.Parent
{
    public partial class ChildProfilePage : ContentPage
    {
        /// <summary>
        /// Set root before calling LoadDataTemplate, because both the command binding source and
        /// the color lookup read it when the view is built.
        /// </summary>
        private sealed class dp
        {
            internal object[] parentValues;
            internal ChildProfilePage root;

            public dp()
            {
            }

            internal object LoadDataTemplate()
            {
                var pancakeView = new PancakeView
                {
                    Margin = new Thickness(10.0),
                    CornerRadius = new CornerRadius(10.0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 130.0,
                    Border = new Border
                    {
                        Color = Color.LightGray,
                        Thickness = Device.RuntimePlatform == Device.Android ? 1 : Device.RuntimePlatform == Device.iOS ? 3 : 0
                    }
                };

                var tapGestureRecognizer = new TapGestureRecognizer();
                // The card's own binding context is the list item, so the command is reached
                // through the "classesList" element's BindingContext instead. If root is null, the
                // source is null.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.ClassNavigatingCommand", source: root?.FindByName<object>("classesList")));
                // The "." path passes the whole item as the command parameter.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                pancakeView.GestureRecognizers.Add(tapGestureRecognizer);

                var stackLayout = new StackLayout
                {
                    Margin = new Thickness(5.0, 5.0, 5.0, 5.0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                stackLayout.Children.Add(CreateLabel("ClassName"));
                stackLayout.Children.Add(CreateLabel("SubjectName"));
                stackLayout.Children.Add(CreateLabel("TeacherName"));

                pancakeView.Content = stackLayout;
                return pancakeView;
            }

            private Label CreateLabel(string path)
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = FindColor("blackColor")
                };
                // A plain string path binds against the label's inherited binding context, which
                // is the item.
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            private Color FindColor(string key)
            {
                // If the page has no such key, the lookup falls back to the application's
                // resources, whose indexer throws when the key is missing there too.
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                {
                    return (Color)value;
                }
                return (Color)Application.Current.Resources[key];
            }
        }
    }
}
