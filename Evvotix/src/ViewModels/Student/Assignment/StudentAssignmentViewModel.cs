/*
 * Extends the assignment details DTO with the two reply values the student fills in. Each value is
 * wrapped in a ValidatableObject carrying one not-null-or-empty rule.
 * StudentAssignmentReplyPageViewModel checks both through IsValid before sending a reply.
 */
using Evvotix.DTO;
using Evvotix.Validation;

namespace Evvotix.ViewModels.Student.Assignment
{
    public class StudentAssignmentViewModel : StudentAssignmentDetailsDTO
    {
        #region Fields

        private ValidatableObject<string> _ReplyAssAttachment = new ValidatableObject<string>();
        private ValidatableObject<string> _ReplyAssDescription = new ValidatableObject<string>();
        #endregion

        #region CTOR

        public StudentAssignmentViewModel()
        {

            // Each message is tied to its field as written. The reply page puts the chosen file
            // name into ReplyAssDescription and sends the value of ReplyAssAttachment as the
            // comment text.
            this.ReplyAssAttachment.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "من فضلك قم بإدخال تعليق مع الواجب" });
            this.ReplyAssDescription.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "من فضلك قم بإرفاق ملف الواجب" });

        }
        #endregion

        #region Properties


        public ValidatableObject<string> ReplyAssAttachment
        {
            get => _ReplyAssAttachment;
            set
            {
                if (Equals(ReplyAssAttachment, value))
                    return;

                _ReplyAssAttachment = value;
                OnPropertyChanged(nameof(ReplyAssAttachment));
            }
        }
        public ValidatableObject<string> ReplyAssDescription
        {
            get => _ReplyAssDescription;
            set
            {
                if (Equals(ReplyAssDescription, value))
                    return;

                _ReplyAssDescription = value;
                OnPropertyChanged(nameof(ReplyAssDescription));
            }
        }

        #endregion

        #region Methods

        public bool IsValid()
        {
            // Both Validate calls run before their results are combined, so one call to IsValid
            // sets the error state of both fields. Putting && directly between the calls would
            // skip the second check whenever the first one fails.
            var isValidReplyAssAttachment = ReplyAssAttachment.Validate();
            var isValidReplyAssDescription = ReplyAssDescription.Validate();
            return isValidReplyAssAttachment && isValidReplyAssDescription;

        }

        #endregion
    }
}
