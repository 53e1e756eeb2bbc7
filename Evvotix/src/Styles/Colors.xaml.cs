using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            // Loads the colours declared in Colors.xaml; without this call the dictionary stays
            // empty.
            InitializeComponent();
        }
    }
}
