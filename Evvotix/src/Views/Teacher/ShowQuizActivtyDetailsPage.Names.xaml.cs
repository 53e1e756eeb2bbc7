using Xamarin.Forms;

namespace Evvotix.Views.Teacher
{
    /// <summary>
    /// The constructor and the named elements InitializeComponent (ShowQuizActivtyDetailsPage)
    /// registers and sets.
    /// </summary>
    public partial class ShowQuizActivtyDetailsPage : ContentPage
    {
        private ShowQuizActivtyDetailsPage quizPage;
        private Grid ParentLayout;
        private FlexLayout choiceList;

        public ShowQuizActivtyDetailsPage()
        {
            InitializeComponent();
        }
    }
}
