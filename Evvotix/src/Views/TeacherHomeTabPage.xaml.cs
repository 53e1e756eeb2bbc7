using Xamarin.Forms;

namespace Evvotix.Views
{
    /// <summary>
    /// The role's home: its pages as tabs, with the notification and invitation badges of its
    /// view model.
    /// </summary>
    public partial class TeacherHomeTabPage : TabbedPage
    {
        public TeacherHomeTabPage()
        {
            InitializeComponent();
        }
    }
}
