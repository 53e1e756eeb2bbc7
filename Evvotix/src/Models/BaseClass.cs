/*
 * Bindable base for class records, holding an id, a name, a teacher id, a teacher name and a
 * description. Each setter raises a notification only when the new value differs, with strings
 * compared ordinally. ClassSearch and ClassStudent derive from it to add their own fields.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.Models
{

    public class BaseClass : BindableBase
    {

        /// <summary>
        /// Backing field for ClassId, which is zero until assigned.
        /// </summary>
        private int classId;
        public int ClassId
        {
            get { return classId; }
            set
            {
                // An equal id returns before the notification, so assigning the same id again
                // causes no refresh of bound views.
                if (classId == value)
                    return;

                classId = value;
                RaisePropertyChanged(nameof(ClassId));
            }
        }

        /// <summary>
        /// The string backing fields are public. Writing them directly changes the value without
        /// raising a notification, so bound views keep the old value until a property setter runs.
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


    }

}
