/*
 * Resource dictionary populated from its XAML markup by the constructor's InitializeComponent
 * call.
 */
namespace Evvotix.Themes
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class TeacherTheme : ResourceDictionary
    {
        public TeacherTheme()
        {
            this.InitializeComponent();
        }
    }
}
