/*
 * Gives the models one shared set of strings to raise change notifications with, each fixed at
 * compile time. Because nameof here points at the constant itself and not at any model property,
 * renaming a model property leaves these strings unchanged. Bindings on the renamed property then
 * stop refreshing until the matching constant is renamed as well.
 */
namespace EvvoTix.Core.Utilities
{
    /// <summary>
    /// Property names the models pass to OnPropertyChanged. Each value is the constant's own name,
    /// so it must stay spelled like the property it names.
    /// </summary>
    public static class PropertyNameConstants
    {
        /// <summary>
        /// nameof(CalculatedProgress) yields "CalculatedProgress" as a compile-time constant, so
        /// these values also work where a const string is required.
        /// </summary>
        public const string CalculatedProgress = nameof(CalculatedProgress);
        public const string ClipNo = nameof(ClipNo);
        public const string ColoredIcon = nameof(ColoredIcon);
        public const string CoverImage = nameof(CoverImage);
        public const string ExamNo = nameof(ExamNo);
        public const string GradeName = nameof(GradeName);
        public const string IconBackground = nameof(IconBackground);
        public const string IconOfList = nameof(IconOfList);
        public const string IconOfSlider = nameof(IconOfSlider);
        public const string LessonNo = nameof(LessonNo);
        public const string ListUnit = nameof(ListUnit);
        public const string Numeral = nameof(Numeral);
        public const string ParentGuid = nameof(ParentGuid);
        public const string Progress = nameof(Progress);
        /// <summary>
        /// Abbreviated names such as QANo must match the model property letter for letter, case
        /// included, because bindings compare the names exactly.
        /// </summary>
        public const string QANo = nameof(QANo);
        public const string SubjectFullName = nameof(SubjectFullName);
        public const string SubjectName = nameof(SubjectName);
        public const string SubjectPoints = nameof(SubjectPoints);
        public const string SubjectScorePoints = nameof(SubjectScorePoints);
        public const string SubjectScoreText = nameof(SubjectScoreText);
        public const string SubjectTitleText = nameof(SubjectTitleText);
        public const string Subscribed = nameof(Subscribed);
        public const string TeacherGuide = nameof(TeacherGuide);
        public const string Term = nameof(Term);
        public const string TermId = nameof(TermId);
        public const string TermName = nameof(TermName);
        public const string UnitNo = nameof(UnitNo);
    }
}
