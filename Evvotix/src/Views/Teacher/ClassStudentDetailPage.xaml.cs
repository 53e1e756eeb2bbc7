/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evvotix.Converters;

namespace Evvotix.Views.Teacher
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ClassStudentDetailPage : ContentPage
	{
		public ClassStudentDetailPage ()
		{
			// Builds the XAML-defined controls, which exist only after this call.
			InitializeComponent ();
        }
    }
}
