/*
 * Code-behind that builds a resource dictionary from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Styles
{
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Loads the XAML-declared resources into this dictionary.
            this.InitializeComponent();
        }
    }
}
