using Evvotix.ViewModels.Student;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrizesPage : ContentPage
    {
    }
}
