/*
 * Backs a create-class form with three bindable ValidatableObject properties, each given a
 * required-field rule in the constructor. IsValid runs all three checks and reports whether they
 * all passed.
 */
using Prism.Mvvm;
using Evvotix.Validation;
using System;

namespace Evvotix.ViewModels.Data
{
    public class CreateClassesViewModel : BindableBase
    {
        private ValidatableObject<string> className = new ValidatableObject<string>();
        private ValidatableObject<string> classDescription = new ValidatableObject<string>();
        private ValidatableObject<string> subjectId = new ValidatableObject<string>();
        /// <summary>
        /// Setter returns early without notifying when object.Equals finds the value unchanged;
        /// otherwise it stores it and calls Prism's OnPropertyChanged, which takes the property
        /// name from the calling member.
        /// </summary>
        public ValidatableObject<string> ClassName
        {
            get => className;
            set
            {
                if (object.Equals(ClassName, value))
                    return;

                className = value;
                OnPropertyChanged();
            }
        }

        public ValidatableObject<string> ClassDescription
        {
            get => classDescription;
            set
            {
                if (object.Equals(ClassDescription, value))
                    return;

                classDescription = value;
                OnPropertyChanged();
            }
        }

        public ValidatableObject<string> SubjectId
        {
            get => subjectId;
            set
            {
                if (object.Equals(SubjectId, value))
                    return;

                subjectId = value;
                OnPropertyChanged();
            }
        }

        public CreateClassesViewModel()
        {
            // The rules go onto the instances created by the field initializers; an object
            // assigned later through a setter does not get them unless they are added again.
            ClassName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال اسم الفصل" });
            ClassDescription.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال التفاصيل" });
            SubjectId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم باحد الاختيارات" });
        }
        public bool IsValid()
        {
            // The checks run as separate statements, so all three fields are validated before the
            // results are combined rather than stopping at the first failure.
            var IsClassNameValid = ClassName.Validate();
            var IsClassDescriptionValid = ClassDescription.Validate();
            var IsSubjectIdValid = SubjectId.Validate();

            return IsClassNameValid && IsClassDescriptionValid && IsSubjectIdValid;
        }

    }
}
