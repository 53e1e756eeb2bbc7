/*
 * Code-behind for a XAML content page; its constructor only builds the compiled markup.
 */
namespace Evvotix.Views.Teacher;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditClassPage : ContentPage
{
    public EditClassPage()
    {
        // Must run before any use of elements declared in the XAML.
        this.InitializeComponent();
    }
}
