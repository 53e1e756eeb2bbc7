/*
 * Holds a bindable pair of a class id and its name, with each setter raising a change notice only
 * when the value actually differs.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.ViewModels
{
    public class ClassFilterViewModel : BindableBase
    {
        private int classId;

        public int ClassId
        {
            get { return classId; }
            set
            {
                if (classId == value)
                    return;
                classId = value;
                RaisePropertyChanged();
            }
        }

        private string className;

        public string ClassName
        {
            get { return className; }
            set
            {
                // Ordinal, case-sensitive comparison, so "Math" and "math" count as different
                // names.
                if (string.Equals(className, value, StringComparison.Ordinal))
                    return;
                className = value;
                RaisePropertyChanged();
            }
        }


    }
}
