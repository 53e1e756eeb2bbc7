/*
 * Code-behind for a Xamarin.Forms page; its constructor only builds the layout declared in
 * compiled XAML.
 */
using Evvotix.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InActivePortraitPage : ContentPage
    {
        public InActivePortraitPage()
        {
            InitializeComponent();
        }
    }
}
