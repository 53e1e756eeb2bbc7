/*
 * Holds one user's profile as fourteen bindable properties and tells listeners through
 * INotifyPropertyChanged whenever a value actually changes. Each setter compares the incoming
 * value with its backing field and returns early on equality. Otherwise it stores the value, then
 * calls OnPropertyChanged with the property's own name. No setter validates or normalizes input,
 * so any value, including null strings or negative numbers, is stored as given.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Evvotix.ViewModels
{
    /// <summary>
    /// There is no constructor, so a new instance has null strings, zero numbers and false until
    /// setters run. Setting a property to that default raises no event.
    /// </summary>
    public class UserProfileViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Each backing field is written only inside its property's setter. That is what ties every
        /// real change to a PropertyChanged event; assigning a field directly would change the
        /// value silently.
        /// </summary>
        private string fullName;

        private string userId;

        private string email;

        private string googleId;

        private string facebookId;

        private int studingYear;

        private string gradeName;

        private int userRole;

        private string mobileNumber;

        private int country;

        private int governorate;

        /// <summary>
        /// The property is named YOB, and nameof(YOB) is used in its setter, so listeners see the
        /// property name rather than this field's name.
        /// </summary>
        private int _YOB;

        private int gender;

        private bool emailConfirmed;

        /// <summary>
        /// This event is null while nothing is subscribed, which is why OnPropertyChanged checks
        /// before invoking.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string FullName
        {
            set
            {
                // Ordinal comparison is exact, character by character. For example, "Ali" and
                // "ali" differ and raise an event, and null versus "" also counts as a change.
                // Setting null twice raises only on the first call, because string.Equals treats
                // two nulls as equal.
                if (string.Equals(this.fullName, value, StringComparison.Ordinal))
                {
                    return;
                }

                // The field is stored before the event is raised, so a handler that reads FullName
                // already gets the new value.
                this.fullName = value;
                // nameof keeps the event's property name in step with the property if it is
                // renamed.
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(FullName)));
            }

            get
            {
                return this.fullName;
            }
        }

        public string UserId
        {
            set
            {
                if (string.Equals(this.userId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.userId = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserId)));
            }

            get
            {
                return this.userId;
            }
        }

        public string Email
        {
            set
            {
                if (string.Equals(this.email, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.email = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Email)));
            }

            get
            {
                return this.email;
            }
        }

        public string GoogleId
        {
            set
            {
                if (string.Equals(this.googleId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.googleId = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(GoogleId)));
            }

            get
            {
                return this.googleId;
            }
        }

        public string FacebookId
        {
            set
            {
                if (string.Equals(this.facebookId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.facebookId = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(FacebookId)));
            }

            get
            {
                return this.facebookId;
            }
        }

        public int StudingYear
        {
            set
            {
                // Numbers are compared with ==. Setting StudingYear to 3 when it already holds 3
                // returns here without notifying anyone.
                if (this.studingYear == value)
                {
                    return;
                }

                this.studingYear = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(StudingYear)));
            }

            get
            {
                return this.studingYear;
            }
        }

        public string GradeName
        {
            set
            {
                if (string.Equals(this.gradeName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.gradeName = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(GradeName)));
            }

            get
            {
                return this.gradeName;
            }
        }

        /// <summary>
        /// UserRole, Country, Governorate and Gender are plain ints with no range check, so any int
        /// is accepted and reported.
        /// </summary>
        public int UserRole
        {
            set
            {
                if (this.userRole == value)
                {
                    return;
                }

                this.userRole = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserRole)));
            }

            get
            {
                return this.userRole;
            }
        }

        public string MobileNumber
        {
            set
            {
                if (string.Equals(this.mobileNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.mobileNumber = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(MobileNumber)));
            }

            get
            {
                return this.mobileNumber;
            }
        }

        public int Country
        {
            set
            {
                if (this.country == value)
                {
                    return;
                }

                this.country = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Country)));
            }

            get
            {
                return this.country;
            }
        }

        public int Governorate
        {
            set
            {
                if (this.governorate == value)
                {
                    return;
                }

                this.governorate = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Governorate)));
            }

            get
            {
                return this.governorate;
            }
        }

        public int YOB
        {
            set
            {
                if (this._YOB == value)
                {
                    return;
                }

                this._YOB = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(YOB)));
            }

            get
            {
                return this._YOB;
            }
        }

        public int Gender
        {
            set
            {
                if (this.gender == value)
                {
                    return;
                }

                this.gender = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Gender)));
            }

            get
            {
                return this.gender;
            }
        }

        public bool EmailConfirmed
        {
            set
            {
                // A bool has only two states, so only a real flip from false to true or from true
                // to false raises an event.
                if (this.emailConfirmed == value)
                {
                    return;
                }

                this.emailConfirmed = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(EmailConfirmed)));
            }

            get
            {
                return this.emailConfirmed;
            }
        }

        /// <summary>
        /// This method is protected, so derived types can raise the event themselves with their own
        /// PropertyChangedEventArgs, for example for values computed from these properties.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate into a local means the null check and the invoke use the same
            // snapshot, even if a handler is removed between the two steps.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // Handlers run synchronously on the setter's thread, in subscription order. If a
                // handler throws, the exception leaves the setter after the new value has already
                // been stored.
                handler.Invoke(this, eventArgs);
            }
        }
    }
}
