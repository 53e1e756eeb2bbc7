/*
 * A Xamarin.Forms content page whose constructor only loads its XAML-defined layout.
 */
using Evvotix.Constant;
using Xamarin.Forms;

namespace Evvotix.Views.Parent
{
    public partial class ParentAddingStudentPage : ContentPage
    {
        public ParentAddingStudentPage() => InitializeComponent();
    }
}
