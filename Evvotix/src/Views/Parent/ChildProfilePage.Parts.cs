using Evvotix.Controls.Forms;
using Xamarin.Forms;

namespace Evvotix.Views.Parent
{
    /// <summary>
    /// The parts of the code-built child profile that its other files expect: the constructor, the
    /// named elements and the three item template loaders (subject tile, teacher item, class item).
    /// </summary>
    public partial class ChildProfilePage : ContentPage
    {
        private ChildProfilePage childProfile;
        private Xamarin.Forms.Style picker_ddl;
        private PickerInputView picker;
        private CollectionView Subjects;
        private CollectionView teacherList;
        private CollectionView classesList;

        public ChildProfilePage()
        {
            // Builds the page in code; Prism sets the view model through explicit registration.
            this.InitializeComponent();

            // The item templates find the lists by name, as in a XAML page's name scope.
            Xamarin.Forms.Internals.INameScope names = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, names);
            names.RegisterName("childProfile", childProfile);
            names.RegisterName("picker", picker);
            names.RegisterName("Subjects", Subjects);
            names.RegisterName("teacherList", teacherList);
            names.RegisterName("classesList", classesList);
        }

        private sealed partial class dm
        {
            internal object[] parentValues;
            internal ChildProfilePage root;
        }

        /// <summary>The subject tile (dm).</summary>
        private sealed class SubjectsItemTemplate
        {
            internal object[] parentValues;
            internal ChildProfilePage root;

            internal object LoadDataTemplate()
            {
                return new dm { parentValues = parentValues, root = root }.LoadDataTemplate();
            }
        }

        /// <summary>The teacher item (the page's own loader).</summary>
        private sealed class TeachersItemTemplate
        {
            internal object[] parentValues;
            internal ChildProfilePage root;

            internal object LoadDataTemplate()
            {
                return root.LoadDataTemplate();
            }
        }

        /// <summary>The class item (dp).</summary>
        private sealed class ClassesItemTemplate
        {
            internal object[] parentValues;
            internal ChildProfilePage root;

            internal object LoadDataTemplate()
            {
                return new dp { parentValues = parentValues, root = root }.LoadDataTemplate();
            }
        }
    }
}
