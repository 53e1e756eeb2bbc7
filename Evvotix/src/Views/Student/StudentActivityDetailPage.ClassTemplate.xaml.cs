/*
 * Builds a card view for one class entry: a light gray rounded frame with a label bound to
 * ClassName, shown or hidden by the binding context's IsSelected value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    public partial class StudentActivityDetailPage : ContentPage
    {
        public StudentActivityDetailPage()
        {
            // InitializeComponent loads the page's XAML-declared elements, so it must run before
            // any of them are used.
            InitializeComponent();
        }

        /// <summary>
        /// Each call creates a new frame and label, so no two callers share a view.
        /// </summary>
        private static object LoadClassTemplate()
        {
            var className = new Label();
            // The relative path resolves against the binding context the frame passes down.
            className.SetBinding(Label.TextProperty, "ClassName");

            return new Frame
            {
                Margin = 0,
                Padding = 10,
                BackgroundColor = Color.FromRgba(0.8941176533699036, 0.8941176533699036, 0.8941176533699036, 1.0),
                CornerRadius = 5,
                HasShadow = false,
                Triggers =
                {
                    new DataTrigger(typeof(Frame))
                    {
                        // A match on "True" shows the frame and a match on "False" hides it; for
                        // any other value neither trigger applies and IsVisible keeps its default.
                        Binding = new Binding("IsSelected"),
                        Value = "True",
                        Setters = {
                            new Setter { Property = VisualElement.IsVisibleProperty, Value = true }
                        }
                    },
                    new DataTrigger(typeof(Frame))
                    {
                        Binding = new Binding("IsSelected"),
                        Value = "False",
                        Setters = {
                            new Setter { Property = VisualElement.IsVisibleProperty, Value = false }
                        }
                    }
                },
                Content = new StackLayout { 
                    Margin = 0,  
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children = {
                        className
                    }
                }
            };
        }
    }
}
