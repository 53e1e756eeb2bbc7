using System.Linq;
using Xamarin.Forms.Internals;
using Xamarin.Forms;

namespace Evvotix.Views.Student
{
    /// <summary>
    /// The constructor, the named elements the code-built InitializeComponent assigns, and the unit
    /// template (ci) whose lessons use the lesson row template (cj), with the loader fields XamlC
    /// would have declared.
    /// </summary>
    public partial class SubjectIndexPage : ContentPage
    {
        private SubjectIndexPage subjindexpage;
        private CollectionView subjectList;

        public SubjectIndexPage()
        {
            InitializeComponent();
        }

        private sealed partial class ci
        {
            internal object[] parentValues;
            internal SubjectIndexPage root;

            /// <summary>
            /// One unit: its name and title, then its lessons, each a row from cj.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var unitLayout = new StackLayout { Margin = new Thickness(0, 10, 0, 0), Spacing = 2 };

                var title = new Label { Style = (Style)root.Resources["UnitStyle"] };
                title.SetBinding(Label.TextProperty, new Binding("DisplayName"));
                unitLayout.Children.Add(title);

                var unitTitle = new Label { Style = (Style)root.Resources["LessonNameStyle"] };
                unitTitle.SetBinding(Label.TextProperty, new Binding("UnitTitle"));
                unitLayout.Children.Add(unitTitle);

                var lessons = new StackLayout { Spacing = 0 };
                var lessonTemplate = new DataTemplate();
                ((IDataTemplate)lessonTemplate).LoadTemplate = new cj
                {
                    parentValues = new object[] { lessonTemplate, lessons, unitLayout }.Concat(parentValues).ToArray(),
                    root = root
                }.LoadDataTemplate;
                BindableLayout.SetItemTemplate(lessons, lessonTemplate);
                lessons.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ListLesson"));
                unitLayout.Children.Add(lessons);
                return unitLayout;
            }

            internal sealed partial class cj
            {
                internal object[] parentValues;
                internal SubjectIndexPage root;
            }
        }
    }
}
