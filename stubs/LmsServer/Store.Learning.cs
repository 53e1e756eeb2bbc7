// Replacement server for the app's ASMX web service: the learning content every area reads.
// Real work: the subject catalogue and its units, lessons, learning objects and quiz questions,
// kept flat (each row names its parent) so each area's seed and operations can add to them.
using System.Collections.Generic;
using System.Linq;

namespace LmsServer
{
    /// <summary>A subject of one grade and term (SubjectId like "MATH_4_1").</summary>
    public partial class Subject
    {
        public string SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int Grade { get; set; }
        public int Term { get; set; }
        public string CoverImage { get; set; }
        public string IconOfList { get; set; }
        public string IconOfSlider { get; set; }
        public string ColoredIcon { get; set; }
        public string IconBackground { get; set; }
        public string ParentGuid { get; set; }
        public string TeacherGuide { get; set; }
    }

    public partial class Unit
    {
        public int UnitId { get; set; }
        public string SubjectId { get; set; }
        public int UnitNo { get; set; }
        public int UnitSort { get; set; }
        public int UnitType { get; set; }
        public string DisplayName { get; set; }
        public string UnitTitle { get; set; }
    }

    public partial class Lesson
    {
        public int LessonId { get; set; }
        public int UnitId { get; set; }
        public int LessonSort { get; set; }
        public int LessonType { get; set; }
        public string DisplayName { get; set; }
        public string LessonTitle { get; set; }
    }

    /// <summary>
    /// A learning object (the app's LOItem). Type 0 and 8 HTML, 4 video, 9 quiz, 11 to 13
    /// exercises; Orientation 1 landscape, 2 portrait; Premium needs a subscribed subject.
    /// </summary>
    public partial class LearningObject
    {
        public int Id { get; set; }
        public int LessonId { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string TypeLabel { get; set; }
        public string MyFile { get; set; }
        public string Thum { get; set; }
        public string FilterImage { get; set; }
        public int W { get; set; }
        public int H { get; set; }
        public int Orientation { get; set; }
        public int LoPoints { get; set; }
        public bool Premium { get; set; }
        public string Numeral { get; set; }
    }

    public class Choice
    {
        public int ChoiceId { get; set; }
        public int ChoiceType { get; set; }
        public string ChoiceContent { get; set; }
    }

    /// <summary>A quiz question of a lesson; CorrectChoice is the ChoiceId of the right answer.</summary>
    public partial class Question
    {
        public int QuestionId { get; set; }
        public int LessonId { get; set; }
        public int QuestionType { get; set; }
        public string QuestionText { get; set; }
        public int CorrectChoice { get; set; }
        public string Hint { get; set; }
        public List<Choice> ListChoice { get; set; } = new List<Choice>();
    }

    public partial class LmsStore
    {
        public List<Subject> Subjects { get; set; } = new List<Subject>();
        public List<Unit> Units { get; set; } = new List<Unit>();
        public List<Lesson> Lessons { get; set; } = new List<Lesson>();
        public List<LearningObject> LearningObjects { get; set; } = new List<LearningObject>();
        public List<Question> Questions { get; set; } = new List<Question>();

        public Subject FindSubject(string subjectId)
        {
            return Subjects.FirstOrDefault(s => s.SubjectId == subjectId);
        }

        public Subject SubjectOfLesson(int lessonId)
        {
            var lesson = Lessons.FirstOrDefault(l => l.LessonId == lessonId);
            var unit = lesson == null ? null : Units.FirstOrDefault(u => u.UnitId == lesson.UnitId);
            return unit == null ? null : FindSubject(unit.SubjectId);
        }
    }
}
