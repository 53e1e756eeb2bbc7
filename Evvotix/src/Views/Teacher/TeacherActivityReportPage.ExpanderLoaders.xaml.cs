using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Evvotix.Views.Teacher
{
    /// <summary>
    /// The named elements InitializeComponent (TeacherActivityReportPage.Layout) sets, and the loaders of
    /// its four expanders: the subjects (.SubjectsList), the classes (.ClassesList) and the quiz and assignment charts
    /// (.Charts), with the subject card (.ReportCard) and the class card below.
    /// </summary>
    public partial class TeacherActivityReportPage : ContentPage
    {
        private TeacherActivityReportPage acticityreport;
        private Expander subjectexpander;
        private Expander classesexpander;
        private Expander quizesexpander;
        private Expander assignmentsexpander;

        /// <summary>The subjects expander's content.</summary>
        private sealed class aq
        {
            internal object[] parentValues;
            internal TeacherActivityReportPage root;

            internal object LoadDataTemplate() => root.CreateSubjectsListContent();
        }

        /// <summary>The classes expander's content.</summary>
        private sealed class at
        {
            internal object[] parentValues;
            internal TeacherActivityReportPage root;

            internal object LoadDataTemplate() => root.LoadClassesTemplate();
        }

        /// <summary>The quizzes expander's content: the chart of quizzes per month.</summary>
        private sealed class aw
        {
            internal object[] parentValues;
            internal TeacherActivityReportPage root;

            internal object LoadDataTemplate() => CreateQuizChartTemplate().CreateContent();
        }

        /// <summary>The assignments expander's content: the chart of assignments per month.</summary>
        private sealed class ax
        {
            internal object[] parentValues;
            internal TeacherActivityReportPage root;

            internal object LoadDataTemplate() => CreateAssignmentChartTemplate().CreateContent();
        }

        /// <summary>A subject of the subjects strip: the report card of .ReportCard.</summary>
        private object CreateSubjectItemContent()
        {
            return CreateReportItemView();
        }

        /// <summary>A class of the classes list (Listteacherclass): its name, subject and students.</summary>
        private object LoadClassItemTemplate()
        {
            var name = new Label { FontAttributes = FontAttributes.Bold, FontSize = 16d, TextColor = ReportTextColor };
            name.SetBinding(Label.TextProperty, "ClassName");
            var subject = new Label { TextColor = ReportTextColor };
            subject.SetBinding(Label.TextProperty, "SubjectName");
            var students = new Label { TextColor = ReportTextColor };
            students.SetBinding(Label.TextProperty, new Binding("StudentNo", stringFormat: "عدد الطلاب {0}"));
            return new Frame
            {
                Margin = new Thickness(5),
                Padding = new Thickness(10),
                BackgroundColor = Color.White,
                CornerRadius = 10f,
                HasShadow = false,
                Content = new StackLayout { Spacing = 2d, Children = { name, subject, students } }
            };
        }
    }
}
