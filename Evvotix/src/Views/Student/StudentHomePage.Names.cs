using Xamarin.Forms;

namespace Evvotix.Views.Student
{
    /// <summary>
    /// The field of the subject tile's template loader (what XamlC would have declared): the
    /// elements it searches for names and resources.
    /// </summary>
    public partial class StudentHomePage : ContentPage
    {
        private sealed partial class SubjectItemTemplate
        {
            internal object[] parentValues;
        }
    }
}
