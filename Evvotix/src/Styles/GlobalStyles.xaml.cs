/*
 * Backs a build-time compiled XAML resource dictionary whose resources load when it is
 * constructed.
 */
using Evvotix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GlobalStyles : ResourceDictionary
    {
        public GlobalStyles()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
