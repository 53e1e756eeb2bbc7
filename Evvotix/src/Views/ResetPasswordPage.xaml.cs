using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPasswordPage : ContentPage
    {
        /// <summary>
        /// The XAML's Prism AutowireViewModel sets BindingContext; this constructor never does.
        /// </summary>
        public ResetPasswordPage()
        {
            InitializeComponent();
        }
    }
}
