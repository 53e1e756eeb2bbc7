/*
 * Code-behind for a XAML content page with no logic beyond loading its markup.
 */
using Evvotix.Controls.MainTitlebar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StudentClassActivityPage : ContentPage
	{
		public StudentClassActivityPage()
		{
			// Builds the controls declared in XAML; they exist only after this call.
			InitializeComponent();
		}
	}
}
