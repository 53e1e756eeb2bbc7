/*
 * Code-behind for a Xamarin.Forms content page, with XAML compiled ahead of time, whose
 * constructor only builds the page from its markup.
 */
using FFImageLoading.Svg.Forms;

using Evvotix.Controls;
using Evvotix.Controls.Titles;
using Evvotix.Converters;
using Evvotix.Helpers;
using Evvotix.ViewModels.Teacher;

using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewSubjectsPage : ContentPage
    {

        public ViewSubjectsPage()
        {
            // Builds the elements declared in the XAML, so anything added to this constructor must
            // come after this call to use them.
            InitializeComponent();
        }

    }
}
