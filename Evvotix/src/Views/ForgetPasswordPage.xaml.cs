/*
 * Code-behind for a XAML-compiled content page whose only work is loading its markup.
 */
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ForgetPasswordPage : Xamarin.Forms.ContentPage
	{
		public ForgetPasswordPage()
		{
			InitializeComponent();
		}
	}
}
