/*
 * Holds one selectable entry's identifiers, name and checked state for data binding. Each setter
 * stores a new value and raises PropertyChanged through OnPropertyChanged, and assigning an equal
 * value returns early without notifying.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Evvotix.ViewModels
{
    public class SelectionViewModel : INotifyPropertyChanged
    {
        private int id;
        private int selectionId;
        private string name;
        private bool isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Id reads and writes selectionId, while Id1 below uses the separate id field.
        /// </summary>
        public int Id
        {
            get => selectionId;
            set
            {
                if (selectionId == value)
                {
                    return;
                }

                selectionId = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => name;
            set
            {
                // Ordinal comparison treats a case-only change such as "a" to "A" as a change that
                // notifies, and treats two nulls as equal.
                if (string.Equals(name, value, StringComparison.Ordinal))
                {
                    return;
                }

                name = value;
                OnPropertyChanged();
            }
        }

        public bool IsChecked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                {
                    return;
                }

                isChecked = value;
                OnPropertyChanged();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked)));

            }
        }

        public int Id1
        {
            get => id;
            set
            {
                if (id == value)
                {
                    return;
                }

                id = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters pass no argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
