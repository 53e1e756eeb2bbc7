/*
 * Validation rule that passes only when the value, converted with Convert.ToDateTime, falls on a
 * calendar day strictly after StartDate. It derives from Prism's BindableBase so that changing
 * StartDate or ValidationMessage raises PropertyChanged. StartDate must be set before Check; until
 * then it is DateTime.MinValue, and practically every date passes.
 */
using Prism.Mvvm;
using System;

namespace Evvotix.Validation
{
    public class NotEqualStartDateRule<T> : BindableBase, IValidationRule<T>
    {

        DateTime startDate;
        public DateTime StartDate
        {
            get { return this.startDate; }
            set
            {
                if (DateTime.Equals(this.startDate, value))
                    return;

                this.startDate = value;
                OnPropertyChanged();
            }
        }

        string validationMessage;
        public string ValidationMessage
        {
            get { return this.validationMessage; }
            set
            {
                if (String.Equals(this.validationMessage, value, StringComparison.Ordinal))
                    return;

                this.validationMessage = value;
                OnPropertyChanged();
            }
        }

        public bool Check(T value)
        {
            if (value is null)
                return false;

            DateTime endDate = Convert.ToDateTime(value);

            // Only the date parts are compared. An end on the same day as the start fails at any
            // time of day, and an end on the next day passes.
            if (endDate.Date.CompareTo(StartDate.Date) > 0)
            {
                return true;
            }
            return false;
        }

    }
}
