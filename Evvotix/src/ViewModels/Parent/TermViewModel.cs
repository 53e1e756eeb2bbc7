using System;
using System.ComponentModel;

namespace Evvotix.ViewModels.Parent
{
    public class TermViewModel : INotifyPropertyChanged
    {
        private int termId;

        public int term_id
        {
            get
            {
                return this.termId;
            }
            set
            {
                if (this.termId == value)
                {
                    return;
                }
                this.termId = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(term_id)));
            }
        }

        private string displayName;

        public string display_name
        {
            get
            {
                return this.displayName;
            }
            set
            {
                if (string.Equals(this.displayName, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.displayName = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(display_name)));
            }
        }

        private bool isChecked;
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }

                isChecked = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsChecked)));

                if (PropertyChanged != null)
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked)));
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("PropertyChanged.Fody", "3.4.0.0"), System.Diagnostics.DebuggerNonUserCode]
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
