/*
 * Code-behind for a ContentView whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TaskItemTemplate : ContentView
    {
        public TaskItemTemplate ()
		{
			// Builds the XAML-declared children; named elements are null before this runs.
			InitializeComponent ();
		}
}
}
