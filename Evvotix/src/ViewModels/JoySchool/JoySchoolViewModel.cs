/*
 * Form model with validated email, password and name fields, plus a flag controlling a confirm
 * button. The constructor attaches the rules: the email must be non-empty and match an email
 * pattern, and the password and name must be non-empty. The button flag starts as true. IsVaild
 * runs every field's rules and reports whether all of them passed.
 */
using System;
using Evvotix.Validation;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;

namespace Evvotix.ViewModels.JoySchool
{
    public class JoySchoolViewModel : BindableBase
    {
        private bool _ShowJoyConfirmButton;
        public bool ShowJoyConfirmButton
        {
            get { return _ShowJoyConfirmButton; }
            set
            {
                if (_ShowJoyConfirmButton == value)
                    return;
                SetProperty(ref _ShowJoyConfirmButton, value);
            }
        }

        #region Propreties

        public ValidatableObject<string> Email
        {
            get => email;
            set
            {
                // Equality is checked on the wrapper object, so reassigning the same instance
                // raises no notification. A new instance arrives without the rules added in the
                // constructor.
                if (object.Equals(Email, value))
                    return;

                email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        public ValidatableObject<string> Password
        {
            get => password;
            set
            {

                if (object.Equals(Password, value))
                    return;

                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public ValidatableObject<string> ParentName
        {
            get => parentName;
            set
            {
                if (object.Equals(ParentName, value))
                    return;

                parentName = value;
                OnPropertyChanged(nameof(ParentName));
            }
        }

        #endregion

        #region Backing Fields

        ValidatableObject<string> email = new ValidatableObject<string>();
        ValidatableObject<string> password = new ValidatableObject<string>();
        ValidatableObject<string> parentName = new ValidatableObject<string>();

        #endregion

        public JoySchoolViewModel()
        {
            Email.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال البريد الإلكتروني"});
            //EmailValidation
            Email.Validations.Add(new IsValidEmailPatternRule<string> { ValidationMessage = "من فضلك قم بإدخال البريد الإلكتروني" });
            Password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال كلمة المرور" });
            ParentName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال الاسم" });

            // Assigned through the property, so the setter's check and SetProperty notification
            // both apply at construction.
            ShowJoyConfirmButton = true;
        }

        /// <summary>
        /// Each field is validated into its own local first, so all three run even if an earlier
        /// one fails. For example, an empty email still leaves the password and name checked.
        /// </summary>
        public bool IsVaild()
        {
            var isEmailValid = Email.Validate();
            var isPasswordValid = Password.Validate();
            var isParentNameValid = ParentName.Validate();

            return isEmailValid && isPasswordValid && isParentNameValid;
        }

    }
}
