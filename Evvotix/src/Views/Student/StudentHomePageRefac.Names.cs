using Xamarin.Forms;

namespace Evvotix.Views.Student
{
    /// <summary>
    /// The named elements the code-built InitializeComponent assigns, and the fields of its recent
    /// lessons template loader (what XamlG and XamlC would have declared).
    /// </summary>
    public partial class StudentHomePageRefac : ContentPage
    {
        private StudentHomePageRefac page;
        private ScrollView ParentLayout;
        private FlexLayout flexContainer;

        private sealed partial class DataTemplateLoader
        {
            internal object[] parentValues;
            internal StudentHomePageRefac root;
        }
    }
}
