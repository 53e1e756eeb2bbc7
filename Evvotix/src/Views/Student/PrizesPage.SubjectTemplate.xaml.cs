/*
 * Builds in code the view for one item of a data template. The view has a header row with a fixed
 * title and a bound subject name, then a grid that pairs a gray, rounded, horizontally scrolling
 * strip with a faded, circled cup image. The strip is a bindable layout whose children come from
 * the item's PrizesList through a nested template. Fonts, sizes and colors are looked up by key,
 * first in root's resources and then in the application's. The nested loader gets this item's key
 * elements in front of the inherited parentValues, along with the same root.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Shapes;

namespace Evvotix.Views.Student
{
    public partial class PrizesPage : ContentPage
    {
        private sealed partial class bp
        {
            internal object LoadDataTemplate()
            {
                // Only the second label is bound, so the title text stays the same for every item.
                var titleLabel = new Label
                {
                    FontFamily = (string)LookupResource("TTFFont"),
                    FontSize = (double)LookupResource("nameFont"),
                    Text = "عدد الأوسام في مادة",
                    TextColor = (Color)LookupResource("LightNavigationBarColor")
                };

                var subjectLabel = new Label
                {
                    FontFamily = (string)LookupResource("TTFFont"),
                    FontSize = (double)LookupResource("nameFont"),
                    TextColor = (Color)LookupResource("LightNavigationBarColor")
                };
                // Resolves SubjectName against the item's BindingContext, which the label inherits
                // from container.
                subjectLabel.SetBinding(Label.TextProperty, "SubjectName");

                var headerLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
                headerLayout.Children.Add(titleLabel);
                headerLayout.Children.Add(subjectLabel);

                var container = new StackLayout
                {
                    Margin = new Thickness(10),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                container.Children.Add(headerLayout);

                var circle = new Ellipse
                {
                    Fill = Brush.White,
                    HeightRequest = 90,
                    HorizontalOptions = LayoutOptions.Center,
                    Opacity = 0.3,
                    Stroke = new SolidColorBrush(Color.FromHex("#FFFF9900")),
                    StrokeThickness = 2,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 90
                };
                // The circle shares cell (1,1) of cupGrid with cupLayout, so the two overlap. Star
                // rows 0 and 3 split the leftover height, which keeps the auto rows between them.
                Grid.SetRow(circle, 1);
                Grid.SetColumn(circle, 1);

                var cupImage = new Image
                {
                    Margin = new Thickness(3),
                    HeightRequest = 55,
                    HorizontalOptions = LayoutOptions.Center,
                    Opacity = 0.3,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 55,
                    Clip = new EllipseGeometry
                    {
                        Center = new Point(35, 35),
                        RadiusX = 55,
                        RadiusY = 55
                    }
                };
                Grid.SetRow(cupImage, 1);
                Grid.SetColumn(cupImage, 1);
                cupImage.SetBinding(Image.SourceProperty, "CupImageSource");

                // TranslationX moves the white box 40 units left after layout, so it sits
                // off-center over the circle without changing the measured column width.
                var cupLayout = new StackLayout
                {
                    Margin = new Thickness(2),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    TranslationX = -40,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(cupLayout, 1);
                Grid.SetColumn(cupLayout, 1);
                cupLayout.Children.Add(cupImage);

                var cupGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Star }
                    },
                    HorizontalOptions = LayoutOptions.End,
                    TranslationX = 30
                };
                // Column 1 of contentGrid is Auto-sized, so the cup takes only what it needs. The
                // strip in the star column 0 gets the rest of the width.
                Grid.SetColumn(cupGrid, 1);
                cupGrid.Children.Add(circle);
                cupGrid.Children.Add(cupLayout);

                var prizesLayout = new StackLayout
                {
                    Padding = new Thickness(0),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                // BindableLayout adds one child per entry of PrizesList, built from the template
                // attached further down.
                prizesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "PrizesList");

                var scrollView = new ScrollView { Padding = new Thickness(1) };

                var pancake = new Xamarin.Forms.PancakeView.PancakeView
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.FromRgb(229, 229, 229),
                    CornerRadius = new CornerRadius(Device.Idiom == TargetIdiom.Tablet ? 80 : 45),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(pancake, 0);

                var contentGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                contentGrid.Children.Add(cupGrid);

                var nameScope = new NameScope();
                // The scope belongs to this item's container, so each generated item resolves
                // "Container" to its own pancake.
                NameScope.SetNameScope(container, nameScope);
                ((INameScope)nameScope).RegisterName("Container", pancake);
                // Keeps any StyleId already present and only fills in the registered name when
                // none is set.
                if (pancake.StyleId == null)
                {
                    pancake.StyleId = "Container";
                }

                var itemTemplate = new DataTemplate();
                var itemLoader = new bq();
                // Puts this template's six elements at indices 0 to 5 and shifts the inherited
                // values up by six. For example, a parentValues of length 3 gives an array of 9,
                // with the old entries at 6, 7 and 8.
                var values = new object[parentValues.Length + 6];
                Array.Copy(parentValues, 0, values, 6, parentValues.Length);
                values[0] = itemTemplate;
                values[1] = prizesLayout;
                values[2] = scrollView;
                values[3] = pancake;
                values[4] = contentGrid;
                values[5] = container;
                itemLoader.parentValues = values;
                itemLoader.root = root;
                ((IDataTemplate)itemTemplate).LoadTemplate = itemLoader.LoadDataTemplate;
                BindableLayout.SetItemTemplate(prizesLayout, itemTemplate);

                scrollView.Content = prizesLayout;
                pancake.Content = scrollView;
                // The pancake is added after cupGrid, so it draws above the cup wherever the
                // translated cup overflows into it.
                contentGrid.Children.Add(pancake);
                container.Children.Add(contentGrid);
                return container;
            }

            /// <summary>
            /// Returns null when neither dictionary has the key. The callers' casts to double and
            /// Color then throw, while the string cast yields null.
            /// </summary>
            private object LookupResource(string key)
            {
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                {
                    // The page's sizes are OnIdiom values; the callers cast to double.
                    return value is OnIdiom<double> size ? (double)size : value;
                }
                // The application-level lookup is the fallback for keys that root's dictionary
                // does not define. Values found here are returned without the OnIdiom conversion.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return value;
                }
                return null;
            }
        }
    }
}
