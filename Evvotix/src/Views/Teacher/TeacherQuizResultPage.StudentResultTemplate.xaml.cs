/*
 * Builds, in code, the item template for a teacher's list of student results: each item becomes a
 * StackLayout holding one QuizResultRaw row bound to the student's name, avatar and the item
 * itself. The row's second title, colors, report icon, button text and command come from
 * MultiTriggers rather than being set directly. Each trigger pairs a flag on the page's view model
 * (quiz or assignment) with the item's QuizStatus string. CreateStatusTrigger builds those
 * condition pairs, CreateCommandSetter binds the row command to a command on the page's view
 * model, and FindResource looks up the shared color by key.
 */
using Evvotix.Controls.MainTitlebar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    public partial class TeacherQuizResultPage : ContentPage
    {
        /// <summary>
        /// Must match the x:Name of the element whose BindingContext holds QuizActivity and the
        /// selection commands, because every page-sourced binding below resolves through the
        /// element found by this name.
        /// </summary>
        private const string PageReferenceName = "TeacherQuizResult";
        private const string InfoColorKey = "infoColor";
        private const string QuizKindPath = "BindingContext.QuizActivity.IsQuiz";
        private const string AssignmentKindPath = "BindingContext.QuizActivity.IsAssigment";
        private const string QuizCommandPath = "BindingContext.OnSelectedQuizCommand";
        private const string AssignmentCommandPath = "BindingContext.OnSelectedAssigmentCommand";
        /// <summary>
        /// Shared by quiz statuses "1" and "2" and by every unanswered assignment status.
        /// </summary>
        private const string NotAnsweredText = "لم يتم الرد";

        private DataTemplate CreateStudentResultTemplate()
        {
            return new DataTemplate(() =>
            {
                // Looked up inside the factory, so the lookup runs once for each created row; the
                // rows then reach the page's view model through this element rather than through
                // their own item.
                Element page = this.FindByName<Element>(PageReferenceName);

                var layout = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };

                var row = new QuizResultRaw();
                row.SetBinding(QuizResultRaw.TitleProperty, "StudentName");
                row.Margin = new Thickness(0, 20, 40, 0);
                // "." passes the whole item as the command parameter, so the selected command
                // receives the student result itself.
                row.SetBinding(QuizResultRaw.ActionCommandParameterProperty, ".");
                row.SetValue(QuizResultRaw.ButtonTextProperty, "تقرير");
                row.HorizontalOptions = LayoutOptions.CenterAndExpand;
                row.SetValue(QuizResultRaw.IconRadiusProperty, 35d);
                row.SetValue(QuizResultRaw.IconSizeProperty, 70d);
                row.SetBinding(QuizResultRaw.ImageSourceProperty, "AvatarImage");
                row.SetValue(QuizResultRaw.IsCurvedProperty, true);
                row.SetValue(QuizResultRaw.NewHeightProperty, 80d);
                row.SetValue(QuizResultRaw.NewHorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                row.SetValue(QuizResultRaw.NewWidthProperty, 330d);
                row.SetValue(QuizResultRaw.SecondTitleColorProperty, Color.Black);
                // These values are defaults that the matching trigger overrides; for a QuizStatus
                // no trigger lists, such as "4", the row keeps them and gets no command.
                row.SetValue(QuizResultRaw.SecondTitleSpanColorProperty, Color.Black);

                // Quiz not seen yet
                var quizNotSeen = CreateStatusTrigger(page, QuizKindPath, "0");
                quizNotSeen.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleProperty, Value = "لم يري الاختبار بعد" });
                quizNotSeen.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleColorProperty, Value = FindResource(InfoColorKey) });
                quizNotSeen.Setters.Add(CreateCommandSetter(page, QuizCommandPath));
                row.Triggers.Add(quizNotSeen);

                // Quiz not answered
                var quizNotAnswered = CreateStatusTrigger(page, QuizKindPath, "1");
                quizNotAnswered.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleProperty, Value = NotAnsweredText });
                quizNotAnswered.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleColorProperty, Value = FindResource(InfoColorKey) });
                quizNotAnswered.Setters.Add(CreateCommandSetter(page, QuizCommandPath));
                row.Triggers.Add(quizNotAnswered);

                // Status "2" shows the same text, color and command as "1"; they need separate
                // triggers because a BindingCondition matches a single value.
                var quizNotAnsweredLate = CreateStatusTrigger(page, QuizKindPath, "2");
                quizNotAnsweredLate.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleProperty, Value = NotAnsweredText });
                quizNotAnsweredLate.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleColorProperty, Value = FindResource(InfoColorKey) });
                quizNotAnsweredLate.Setters.Add(CreateCommandSetter(page, QuizCommandPath));
                row.Triggers.Add(quizNotAnsweredLate);

                // Quiz answered: show the score
                var quizAnswered = CreateStatusTrigger(page, QuizKindPath, "3");
                quizAnswered.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleProperty, Value = "نتيجة الاختبار : " });
                // Only in this state is a span bound to FullDegree appended after the label, in
                // the info color.
                quizAnswered.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleSpanProperty, Value = new Binding("FullDegree") });
                quizAnswered.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleSpanColorProperty, Value = FindResource(InfoColorKey) });
                quizAnswered.Setters.Add(new Setter { Property = QuizResultRaw.ShowReportIconProperty, Value = true });
                quizAnswered.Setters.Add(CreateCommandSetter(page, QuizCommandPath));
                row.Triggers.Add(quizAnswered);

                // Assignment answered
                var assignmentAnswered = CreateStatusTrigger(page, AssignmentKindPath, "3");
                assignmentAnswered.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleProperty, Value = "تم الرد" });
                assignmentAnswered.Setters.Add(new Setter { Property = QuizResultRaw.ShowReportIconProperty, Value = true });
                assignmentAnswered.Setters.Add(new Setter { Property = QuizResultRaw.ButtonTextProperty, Value = "عرض" });
                // Answered assignments use the assignment command and a different button text
                // instead of the quiz ones.
                assignmentAnswered.Setters.Add(CreateCommandSetter(page, AssignmentCommandPath));
                row.Triggers.Add(assignmentAnswered);

                // Assignment not answered
                row.Triggers.Add(CreateAssignmentNotAnsweredTrigger(page, "1"));
                row.Triggers.Add(CreateAssignmentNotAnsweredTrigger(page, "2"));
                row.Triggers.Add(CreateAssignmentNotAnsweredTrigger(page, "0"));

                layout.Children.Add(row);
                return layout;
            });
        }

        private MultiTrigger CreateAssignmentNotAnsweredTrigger(Element page, string status)
        {
            var trigger = CreateStatusTrigger(page, AssignmentKindPath, status);
            trigger.Setters.Add(new Setter { Property = QuizResultRaw.SecondTitleProperty, Value = NotAnsweredText });
            trigger.Setters.Add(new Setter { Property = QuizResultRaw.ShowReportIconProperty, Value = false });
            return trigger;
        }

        private static MultiTrigger CreateStatusTrigger(Element page, string kindPath, string status)
        {
            var trigger = new MultiTrigger(typeof(QuizResultRaw));
            // Using source: page resolves the path from the named page element, so the kind flag
            // comes from the page's view model, while the QuizStatus binding below has no source
            // and reads the row's own item. Both conditions must hold: for example, IsQuiz "True"
            // with QuizStatus "3" selects the score trigger.
            trigger.Conditions.Add(new BindingCondition { Binding = new Binding(kindPath, source: page), Value = "True" });
            trigger.Conditions.Add(new BindingCondition { Binding = new Binding("QuizStatus"), Value = status });
            return trigger;
        }

        /// <summary>
        /// Because it is returned as a Setter, the row's command binding exists only while its
        /// trigger is active.
        /// </summary>
        private static Setter CreateCommandSetter(Element page, string commandPath)
        {
            return new Setter
            {
                Property = QuizResultRaw.ActionCommandProperty,
                Value = new Binding(commandPath, source: page)
            };
        }

        private object FindResource(string key)
        {
            // Searches the page's own resources first, then the application's, so a page-level
            // color wins over an app-wide one; when neither has the key, null is returned and the
            // setter applies null as its value.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
