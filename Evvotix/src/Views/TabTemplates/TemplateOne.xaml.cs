/*
 * Code-behind for a Grid whose content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.TabTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TemplateOne : Grid
    {
        public TemplateOne()
        {
            // Builds the XAML-declared children; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
