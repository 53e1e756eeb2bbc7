/*
 * Builds in code a grey stack layout that lists the page's classes, creating one item view for
 * each entry of the binding context's Classes collection.
 */
using Evvotix.ViewModels.Teacher;


using Xamarin.Forms;

namespace Evvotix.Views.Teacher
{
    public partial class TeacherActivityReportPage : ContentPage
    {
        private object LoadClassesTemplate()
        {
            var flexContainer = new StackLayout
            {
                StyleId = "flexContainer",
                Margin = new Thickness(10, 20, 10, 10),
                BackgroundColor = Color.FromRgb(224, 224, 224),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // The one-way binding lets the list follow changes to Classes without writing back.
            flexContainer.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Classes", BindingMode.OneWay));
            // LoadClassItemTemplate builds the view for every item.
            BindableLayout.SetItemTemplate(flexContainer, new DataTemplate(LoadClassItemTemplate));

            return flexContainer;
        }
    }
}
