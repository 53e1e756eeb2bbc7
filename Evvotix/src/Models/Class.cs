/*
 * Bindable class record with an id, a name, a description, teacher details, a subject, an active
 * flag and two avatar image strings. Each setter returns early on an equal value, comparing
 * strings ordinally, so only real changes notify. It repeats the properties of BaseClass without
 * deriving from it, so it cannot be passed where a BaseClass is expected.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.Models
{
    public class Class : BindableBase
    {
        private int classId;
        public int ClassId
        {
            get { return classId; }
            set
            {
                // Comparing before assigning means that repeating the same id raises no
                // notification.
                if (classId == value)
                    return;

                classId = value;
                RaisePropertyChanged(nameof(ClassId));
            }
        }

        /// <summary>
        /// Several backing fields here are public. Assigning them directly skips the notification
        /// that the matching property would raise.
        /// </summary>
        public string className;
        public string ClassName
        {
            get { return className; }
            set
            {
                if (String.Equals(className, value, StringComparison.Ordinal))
                    return;

                className = value;
                RaisePropertyChanged(nameof(ClassName));
            }
        }

        public string description;
        public string Description
        {
            get { return description; }
            set
            {
                if (String.Equals(description, value, StringComparison.Ordinal))
                    return;

                description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        /// <summary>
        /// AvatarImg and AvatarImage are separate properties over separate fields. Setting one
        /// leaves the other untouched, so a binding must use whichever one was filled.
        /// </summary>
        private string avatarImag;
        public string AvatarImg
        {
            get { return avatarImag; }
            set
            {
                if (String.Equals(avatarImag, value, StringComparison.Ordinal))
                    return;

                avatarImag = value;
                RaisePropertyChanged(nameof(AvatarImg));
            }
        }
        
        public string teacherName;
        public string TeacherName
        {
            get { return teacherName; }
            set
            {
                if (String.Equals(teacherName, value, StringComparison.Ordinal))
                    return;

                teacherName = value;
                RaisePropertyChanged(nameof(TeacherName));
            }
        }

        public string teacherId;
        public string TeacherId
        {
            get { return teacherId; }
            set
            {
                if (String.Equals(teacherId, value, StringComparison.Ordinal))
                    return;

                teacherId = value;
                RaisePropertyChanged(nameof(TeacherId));
            }
        }

        /// <summary>
        /// SubjectName has no counterpart in BaseClass.
        /// </summary>
        public string subjectName;
        public string SubjectName
        {
            get { return subjectName; }
            set
            {
                if (String.Equals(subjectName, value, StringComparison.Ordinal))
                    return;

                subjectName = value;
                RaisePropertyChanged(nameof(SubjectName));
            }
        }

        /// <summary>
        /// IsActive is false until set. Like the public string fields, isActive can be written
        /// directly without notifying.
        /// </summary>
        public bool isActive;
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive == value)
                    return;

                isActive = value;
                RaisePropertyChanged(nameof(IsActive));
            }
        }

        private string avatarImage;
        public string AvatarImage
        {
            get { return avatarImage; }
            set
            {
                if (String.Equals(avatarImage, value, StringComparison.Ordinal))
                    return;

                avatarImage = value;
                RaisePropertyChanged(nameof(AvatarImage));
            }
        }

    }
}
