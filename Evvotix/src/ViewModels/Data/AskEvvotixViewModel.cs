/*
 * Holds four validated text fields for a question form (address, child, subject and message) and
 * reports whether they pass. The constructor attaches a non-empty rule with a message to each
 * field. Each property setter swaps the whole ValidatableObject and raises change notification.
 * IsValid and IsValidTeacher run the rules and combine the results, and the teacher variant leaves
 * out the child field.
 */
using System;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels;
using Evvotix.Validation;

namespace Evvotix.ViewModels.Data
{
    public class AskEvvotixViewModel: BindableBase
    {
        /// <summary>
        /// The rules are attached to the objects created by the field initializers. A setter that
        /// later assigns a new ValidatableObject replaces the field with an object that lacks these
        /// rules.
        /// </summary>
        public AskEvvotixViewModel()
        {
            Address.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك ادخل العنوان" });
            ChildId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم باحد الاختيارات" });
            SubjectId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم باحد الاختيارات" });
            Text.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بادخل الرسالة" });

        }
        ValidatableObject<string> address = new ValidatableObject<string>();
        ValidatableObject<string> childId = new ValidatableObject<string>();
        ValidatableObject<string> subjectId = new ValidatableObject<string>();
        ValidatableObject<string> text = new ValidatableObject<string>();

        public ValidatableObject<string> Address
        {
            get => address;
            set
            {
                // Comparison uses object.Equals on the wrapper objects, so assigning the same
                // instance again raises no notification.
                if (object.Equals(Address, value))
                    return;
                address = value;
                OnPropertyChanged(nameof(Address));
            }
        }
        public ValidatableObject<string> ChildId
        {
            get => childId;
            set
            {
                if (object.Equals(ChildId, value))
                    return;
                childId = value;
                OnPropertyChanged(nameof(ChildId));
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
                OnPropertyChanged(nameof(SubjectId));
            }
        }
        public ValidatableObject<string> Text
        {
            get => text;
            set
            {
                if (object.Equals(Text, value))
                    return;
                text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
        /// <summary>
        /// Each Validate call is stored in its own local before combining, so all four fields are
        /// validated even when an earlier one fails. A direct &amp;&amp; chain would stop at the
        /// first false and leave the later fields unchecked.
        /// </summary>
        public bool IsValid()
        {
            var isAddressValid = Address.Validate();
            var isChildIdValid = ChildId.Validate();
            var isSubjectIdValid = SubjectId.Validate();
            var isTextValid = Text.Validate();
            return isAddressValid && isChildIdValid && isSubjectIdValid && isTextValid;
        }

        /// <summary>
        /// Works like IsValid, but ChildId is not validated, so an empty child selection still
        /// passes here.
        /// </summary>
        public bool IsValidTeacher()
        {
            var isAddressValid = Address.Validate();
            var isSubjectIdValid = SubjectId.Validate();
            var isTextValid = Text.Validate();
            return isAddressValid && isSubjectIdValid && isTextValid;
        }
        
    }
}
