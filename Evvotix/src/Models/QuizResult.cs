/*
 * Bindable row for one student's quiz or assignment result within a class: name, id, avatar,
 * degrees, status and reply date. Each setter stores the value and notifies only when the new
 * value differs. The comparison uses ==, which is ordinal for strings and exact for ints and
 * DateTime.
 */
using System;
using Prism.Mvvm;

namespace Evvotix.Models
{
    public class QuizResult : BindableBase
    {
        private string studentName;
        private string studentId;
        private int studentDegree;
        private int assignmentId;
        private string avatarImage;
        private int quizDegree;
        private int quizUserId;
        private int quizStatus;
        private int classId;
        private string className;

        public string StudentName { get { return studentName; } set { if (studentName != value) { studentName = value;  OnPropertyChanged(); } } }
        public string StudentId { get { return studentId; } set { if (studentId != value) { studentId = value; OnPropertyChanged(); } } }
        /// <summary>
        /// StudentDegree and QuizDegree are separate ints; the model does not relate them or
        /// compute one from the other.
        /// </summary>
        public int StudentDegree { get { return studentDegree; } set { if (studentDegree != value) { studentDegree = value; OnPropertyChanged(); } } }
        public int AssignmentId { get { return assignmentId; } set { if (assignmentId != value) { assignmentId = value; OnPropertyChanged(); } } }
        public string AvatarImage { get { return avatarImage; } set { if (avatarImage != value) { avatarImage = value; OnPropertyChanged(); } } }
        public int QuizDegree { get { return quizDegree; } set { if (quizDegree != value) { quizDegree = value; OnPropertyChanged(); } } }
        public int QuizUserId { get { return quizUserId; } set { if (quizUserId != value) { quizUserId = value; OnPropertyChanged(); } } }
        public int QuizStatus { get { return quizStatus; } set { if (quizStatus != value) { quizStatus = value; OnPropertyChanged(); } } }
        public int ClassId { get { return classId; } set { if (classId != value) { classId = value; OnPropertyChanged(); } } }
        public string ClassName { get { return className; } set { if (className != value) { className = value; OnPropertyChanged(); } } }

        /// <summary>
        /// Defaults to the local date at the moment the object is created, with the time at
        /// midnight, so a result that is never assigned a date still holds that day rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime replyDate = DateTime.Now.Date;
        public DateTime ReplyDate { get { return replyDate; } set { if (replyDate != value) { replyDate = value; OnPropertyChanged(); } } }
    }
}
