/*
 * Resource dictionary that takes all its entries from the paired XAML file.
 */
namespace Evvotix.Themes
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class StudentTheme : ResourceDictionary
    {
        public StudentTheme()
        {
            this.InitializeComponent();
        }
    }
}
