/*
 * Code-behind for a XAML page whose constructor only loads the compiled markup.
 */
namespace Evvotix.Views
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StaticContentPage
    {
        public StaticContentPage()
        {
            // Builds the controls declared in XAML, so it must run before they are used.
            InitializeComponent();
        }
    }
}
