using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Fonts : ResourceDictionary
    {
        public Fonts()
        {
            // Loads the font families and sizes declared in Fonts.xaml; without this call the
            // dictionary stays empty.
            InitializeComponent();
        }
    }
}
