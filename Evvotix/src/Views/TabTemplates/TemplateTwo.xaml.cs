/*
 * A grid-based tab template whose layout is declared in its XAML, which is compiled at build time.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.TabTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TemplateTwo : Grid
    {
        public TemplateTwo()
        {
            // Loads the XAML-declared children into this grid; without this call the grid stays
            // empty.
            InitializeComponent();
        }

    }
}
