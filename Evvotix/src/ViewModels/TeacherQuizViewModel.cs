/*
 * Form state for creating a teacher quiz: title, description, subject, lesson, target classes, and
 * a window from StartDate to EndDate. The validation rules are declared as data annotations on the
 * properties for the ValidatableBase base class. The pickers bind to SubjectList and LessonList.
 * Choosing an item in SelectedSubject or SelectedLesson copies its id into SubjectId or LessonId,
 * and those id properties are the ones that carry the rules. Target classes are held as a list of
 * ids in ClassesId, next to the ClassList the view picks from.
 */
using Essential.Interfaces;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Resources;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;
using Sharpnado.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Xamarin.Essentials;

namespace Evvotix.ViewModels
{
    public class TeacherQuizViewModel : ValidatableBase
    {

        private string title;
        /// <summary>
        /// Required rejects null, empty and whitespace-only strings, since it does not allow empty
        /// strings by default. The same applies to Description and SubjectId.
        /// </summary>
        [Required(ErrorMessage = "من فضلك قم بإدخال اسم الامتحان")]
        public string Title
        {
            get { return title; }
            set
            {

                if (string.Equals(title, value))
                    return;
                SetProperty(ref title, value);

            }
        }




        private string description;
        [Required(ErrorMessage = "من فضلك قم بإدخال اسم وصف للامتحان")]
        public string Description
        {
            get { return description; }
            set
            {

                if (string.Equals(description, value))
                    return;
                SetProperty(ref description, value);

            }
        }

        private string subjectId;
        /// <summary>
        /// The rule sits on SubjectId rather than on SelectedSubject. SubjectId is filled by the
        /// SelectedSubject setter or set directly.
        /// </summary>
        [Required(ErrorMessage = "من فضلك قم باختيار مادة")]
        public string SubjectId
        {
            get { return subjectId; }
            set
            {

                if (string.Equals(subjectId, value))
                    return;
                SetProperty(ref subjectId, value);
            }
        }

        /// <summary>
        /// Null after the parameterless constructor; only the constructor taking a
        /// List&lt;Subject&gt; fills it.
        /// </summary>
        private ObservableCollection<Subject> subjectList;
        public ObservableCollection<Subject> SubjectList
        {
            get { return subjectList; }
            set
            {
                if (Equals(SubjectList, value))
                    return;
                SetProperty(ref subjectList, value);
            }
        }

        private Subject selectedSubject;
        public Subject SelectedSubject
        {
            get { return selectedSubject; }
            set
            {
                if (Equals(selectedSubject, value))
                    return;
                SetProperty(ref selectedSubject, value);
               
                // Setting the selection to null does not clear SubjectId, so the id of the last
                // chosen subject remains and still passes Required.
                if (value != null)
                {
                    SubjectId = value.SubjectId;
                }

            }
        }

        public string quizSubjectEmptyMessage;
        public string QuizSubjectEmptyMessage
        {
            get
            {
                return quizSubjectEmptyMessage;
            }
            set
            {
                if (string.Equals(quizSubjectEmptyMessage, value))
                    return;
                SetProperty(ref quizSubjectEmptyMessage, value);
                RaisePropertyChanged(nameof(QuizSubjectEmptyMessage));
            }
        }

        private int lessonId;
        /// <summary>
        /// The pattern needs only digits with at least one non-zero digit, applied to the int's
        /// text. So 0 fails, 12 and 105 pass, and -3 fails on the minus sign. Since lessonId starts
        /// at 0, this rule fails until a lesson is chosen.
        /// </summary>
        [RegularExpression(@"^\d*[1-9]\d*$", ErrorMessage = "من فضلك قم باختيار درس")]
        public int LessonId
        {
            get { return lessonId; }
            set
            {

                if (lessonId == value)
                    return;
                SetProperty(ref lessonId, value);
            }
        }

        private ObservableCollection<QuizLesson> lessonList;
        public ObservableCollection<QuizLesson> LessonList
        {
            get { return lessonList; }
            set
            {
                if (Equals(LessonList, value))
                    return;
                SetProperty(ref lessonList, value);
                RaisePropertyChanged(nameof(LessonList));

            }
        }

        private QuizLesson selectedLesson;
        public QuizLesson SelectedLesson
        {
            get { return selectedLesson; }
            set
            {
                if (Equals(selectedLesson, value))
                    return;
                SetProperty(ref selectedLesson, value);
                
                // As with subjects, a null selection keeps the previous LessonId.
                if (value != null)
                {
                    LessonId = value.LessonId;
                 

                }

            }
        }

        private List<int> classesId;
        /// <summary>
        /// No constructor sets ClassesId, so it is null until the view assigns a list. The setter
        /// compares list references, so adding ids to the same list raises no change.
        /// </summary>
        [MustHaveOneElement(ErrorMessage = "من فضلك قم بإضافة فصل على الأقل")]
        public List<int> ClassesId
        {
            get { return classesId; }
            set
            {
                if (Equals(ClassesId, value))
                    return;
                SetProperty(ref classesId, value);
              
            }
        }

        private ObservableCollection<Listteacherclass> classList;
        public ObservableCollection<Listteacherclass> ClassList
        {
            get { return classList; }
            set
            {
                if (Equals(ClassList, value))
                    return;
                SetProperty(ref classList, value);
                RaisePropertyChanged(nameof(ClassList));
            }
        }


        private DateTime startDate;
        [FutureDate(ErrorMessage = "اختر تاريخًا أكبر من تاريخ اليوم")]
        public DateTime StartDate
        {
            get { return startDate; }
            set
            {
                // DateTime.Equals compares ticks only. Two values with the same ticks but a
                // different Kind count as equal and raise no change.
                if (DateTime.Equals(startDate, value))
                    return;
               
                SetProperty(ref startDate, value);

            }
        }


        private DateTime endDate;
        /// <summary>
        /// AfterStartDate names both properties as strings, so renaming EndDate or StartDate
        /// requires changing these arguments too.
        /// </summary>
        [FutureDate(ErrorMessage = "اختر تاريخًا أكبر من تاريخ اليوم")]
        [AfterStartDate("EndDate", "StartDate", ErrorMessage = "تاريخ الانتهاء يجب أن يكون أكبر من تاريخ البدء")]
        public DateTime EndDate
        {
            get { return endDate; }
            set
            {
                if (DateTime.Equals(endDate, value))
                    return;
             
                SetProperty(ref endDate, value);

            }
        }


        public TeacherQuizViewModel()
        {
            // DateTime.Now is read twice. EndDate is therefore one day after a moment slightly
            // later than StartDate, not exactly StartDate plus one day.
            StartDate = DateTime.Now;
            EndDate = DateTime.Now.AddDays(1);

            // LessonList starts as an empty collection, while ClassList, and SubjectList in this
            // constructor, stay null.
            LessonList = new ObservableCollection<QuizLesson>();
        }

        /// <summary>
        /// Copies the given list into a new ObservableCollection; a null list throws from the
        /// collection constructor.
        /// </summary>
        public TeacherQuizViewModel(List<Subject> subjects) : this()
        {
            SubjectList = new ObservableCollection<Subject>(subjects);
        }
    
    }
}
