/*
 * Xamarin.Forms page whose constructor only loads its XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
	public partial class CreateAssignmentPage : ContentPage
	{
		public CreateAssignmentPage()
		{
			InitializeComponent();
		}
	}
}
