/*
 * A Xamarin.Forms page whose only behavior is loading its XAML layout.
 */
using Xamarin.Forms;

namespace Evvotix.Views.Parent;

public partial class ParentSubjectsHomePage : ContentPage
{
    public ParentSubjectsHomePage()
    {
        InitializeComponent();
    }
}
