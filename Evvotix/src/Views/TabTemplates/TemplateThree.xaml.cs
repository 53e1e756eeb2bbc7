/*
 * Grid view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.TabTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TemplateThree : Grid
    {
        public TemplateThree()
        {
            // Loads the children declared in XAML into this grid.
            InitializeComponent();
        }
    }
}
