/*
 * Holds one subject row for the subject picker: its id, name, images, the term it belongs to, and
 * three flags. Each setter ignores an equal value and otherwise raises PropertyChanged for that
 * property only. Strings are compared ordinally, so a change of case counts as a change.
 * SubjectAddationViewModel filters rows by comparing Term with its selected term. It flips
 * IsChecked on a tap unless UnChanged is true, and it sets AddedBefore on subjects the user
 * already has. Comparing IsChecked with AddedBefore then gives the subjects to add and the
 * subjects to remove.
 */
using System;

using Prism.Mvvm;
namespace Evvotix.ViewModels.Parent
{
    public class StudentSubjectViewModel : BindableBase
    {
        private string subjectId;
        private string subjectName;
        private string coverImage;
        private string iconOfList;
        private int term;
        private bool isChecked;
        /// <summary>
        /// True when the user already had this subject when the page loaded; together with
        /// IsChecked it decides whether a save adds the row, removes it or leaves it alone.
        /// </summary>
        private bool addedBefore;
        /// <summary>
        /// When true, SetSelectedSubject ignores taps on this row, so IsChecked cannot be changed
        /// from there.
        /// </summary>
        private bool unChanged;

        public string SubjectId
        {
            get { return subjectId; }
            set
            {
                if (string.Equals(subjectId, value, StringComparison.Ordinal)) return;
                subjectId = value;
                RaisePropertyChanged(nameof(SubjectId));
            }
        }
        public string SubjectName
        {
            get { return subjectName; }
            set
            {
                if (string.Equals(subjectName, value, StringComparison.Ordinal)) return;
                subjectName = value;
                RaisePropertyChanged(nameof(SubjectName));
            }
        }
        public string CoverImage
        {
            get { return coverImage; }
            set
            {
                if (string.Equals(coverImage, value, StringComparison.Ordinal)) return;
                coverImage = value;
                RaisePropertyChanged(nameof(CoverImage));
            }
        }
        public string IconOfList
        {
            get { return iconOfList; }
            set
            {
                if (string.Equals(iconOfList, value, StringComparison.Ordinal)) return;
                iconOfList = value;
                RaisePropertyChanged(nameof(IconOfList));
            }
        }
        public int Term
        {
            get { return term; }
            set
            {
                if (term == value) return;
                term = value;
                RaisePropertyChanged(nameof(Term));
            }
        }
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                RaisePropertyChanged(nameof(IsChecked));
            }
        }
        public bool AddedBefore
        {
            get { return addedBefore; }
            set
            {
                if (addedBefore == value) return;
                addedBefore = value;
                RaisePropertyChanged(nameof(AddedBefore));
            }
        }
        public bool UnChanged
        {
            get { return unChanged; }
            set
            {
                if (unChanged == value) return;
                unChanged = value;
                RaisePropertyChanged(nameof(UnChanged));
            }
        }
    }
}
