using Evvotix.Controls.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Evvotix.Views.Teacher
{
    /// <summary>
    /// The named elements InitializeComponent (TeacherQuizResultPage.Layout) sets, and the loader of its
    /// student rows (FilterItemTemplate), which builds each row as CreateStudentResultTemplate
    /// (TeacherQuizResultPage.StudentResultTemplate) does.
    /// </summary>
    public partial class TeacherQuizResultPage : ContentPage
    {
        private PickerInputView picker;

        /// <summary>
        /// The page itself. Setting it registers the page in its name scope as
        /// "TeacherQuizResult", as x:Name does; the rows find the page's view model by that name.
        /// </summary>
        private TeacherQuizResultPage TeacherQuizResult
        {
            get => (NameScope.GetNameScope(this) as INameScope)?.FindByName(PageReferenceName) as TeacherQuizResultPage;
            set
            {
                var scope = new NameScope();
                NameScope.SetNameScope(value, scope);
                ((INameScope)scope).RegisterName(PageReferenceName, value);
            }
        }

        private sealed class FilterItemTemplate
        {
            internal object[] parentValues;
            internal TeacherQuizResultPage root;

            /// <summary>One student's row: name, avatar, and the quiz score or the reply state.</summary>
            internal object LoadDataTemplate()
            {
                return root.CreateStudentResultTemplate().CreateContent();
            }
        }
    }
}
