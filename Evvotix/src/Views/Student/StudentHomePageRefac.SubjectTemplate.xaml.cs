/*
 * Builds in code the tile for one subject: a grid holding a rounded white card with an icon, the
 * subject name and the term name. FindResource resolves styling keys on the page first, unwrapping
 * OnIdiom sizes to double, and otherwise uses the application's resources. LoadDataTemplate sizes
 * the tile from flexContainer's width through a converter. It sends taps to the
 * SelectedSubjectCommand on page's view model, with the tile's item as the parameter. Each call
 * creates a new set of views.
 */
using FFImageLoading.Forms;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentHomePageRefac : ContentPage
    {
        

        public StudentHomePageRefac()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Page resources win over application resources. A key the page lacks is read from
        /// Application.Current.Resources.
        /// </summary>
        object FindResource(string key)
        {
            // The page's sizes are OnIdiom values; the callers cast to double.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value is OnIdiom<double> size ? (double)size : value;
            return Application.Current.Resources[key];
        }

        object LoadDataTemplate()
        {
            var container = new Grid
            {
                Margin = new Thickness(5, 5, 5, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            // The width tracks flexContainer's Width through ProportionConverter. If that resource
            // is not an IValueConverter, the as-cast gives null and the width is bound
            // unconverted.
            container.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width", converter: FindResource("ProportionConverter") as IValueConverter, source: flexContainer));
            // One star column, so the card takes the grid's full width.
            container.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*"),
                

            });

            var tap = new TapGestureRecognizer();
            // Goes through page's BindingContext because the tile's own context is the list item,
            // not the view model.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectedSubjectCommand", source: page));
            // "." passes the tile's item itself as the command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

            // The height cast works because FindResource unwraps OnIdiom sizes. Tablets get a
            // 10-unit margin around the icon; other idioms get none.
            var icon = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = (double)FindResource("iconheight"),
                HorizontalOptions = LayoutOptions.Center,
                Margin = Device.Idiom switch
                {
                    TargetIdiom.Tablet => new Thickness(10, 10, 10, 10),
                    _ => new Thickness(0, 0, 0, 0),
                }
            };
            Grid.SetColumn(icon, 0);
            // The icon source comes from the item's IconOfList.
            icon.SetBinding(CachedImage.SourceProperty, new Binding("IconOfList"));

            // Both labels share this bold centered style with the same font resources and color.
            var subjectLabel = new Label
            {
                Margin = 0,
                FontAttributes = FontAttributes.Bold, FontFamily = (string)FindResource("TTFFont"),
                FontSize = (double)FindResource("contentfont"),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = new Color(0.3019607961177826, 0.25882354378700256, 0.4274509847164154, 1),
                VerticalOptions = LayoutOptions.Center
            };
            subjectLabel.SetBinding(Label.TextProperty, new Binding("SubjectName", BindingMode.TwoWay));

            // The 15-unit bottom margin keeps the term text off the card's lower edge.
            var termLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 15),
                FontAttributes = FontAttributes.Bold, FontFamily = (string)FindResource("TTFFont"),
                FontSize = (double)FindResource("contentfont"),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = new Color(0.3019607961177826, 0.25882354378700256, 0.4274509847164154, 1),
                VerticalOptions = LayoutOptions.Center
            };
            termLabel.SetBinding(Label.TextProperty, new Binding("TermName", BindingMode.TwoWay));

            // The tap recognizer sits on the centered StackLayout rather than the Frame, so only
            // taps on the stack's own area reach the command.
            var frame = new Frame
            {
                Margin = 2,

                Padding = 0,
                
                BackgroundColor = Color.White,

                CornerRadius = 10,

                HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand,


                Content = new StackLayout
                {
                    Margin = 0,

                    Padding = 0,

                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 5,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    GestureRecognizers =
                    {
                        tap
                    },

                    Children =
                    {
                        icon,
                        subjectLabel,
                        termLabel,
                    }
                }
            };
            Grid.SetColumn(frame, 0);
            // The frame is the grid's only child; the grid is the root of the returned view.
            container.Children.Add(frame);
            return container;
        }

        
    }
}
