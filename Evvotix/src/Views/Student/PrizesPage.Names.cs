using Xamarin.Forms;

namespace Evvotix.Views.Student
{
    /// <summary>
    /// The constructor, the named elements the code-built InitializeComponent assigns, and the fields
    /// of its template loaders; bq, the loader of one prize, builds LoadPrizeItemTemplate's view
    /// (what XamlG and XamlC would have declared).
    /// </summary>
    public partial class PrizesPage : ContentPage
    {
        private PrizesPage Prize;
        private StackLayout mainConatiner;

        public PrizesPage()
        {
            InitializeComponent();
        }

        private sealed partial class bp
        {
            internal object[] parentValues;
            internal PrizesPage root;
        }

        private sealed class bq
        {
            internal object[] parentValues;
            internal PrizesPage root;

            internal object LoadDataTemplate()
            {
                return root.LoadPrizeItemTemplate();
            }
        }
    }
}
