/*
 * Collects and validates the fields of a new assignment form, each wrapped in a ValidatableObject
 * that carries its own rule list. The constructor seeds both dates and attaches required-field and
 * end-date rules. UpdateValidation adds a rule tied to the current start date, so it has to run
 * after StartDate is set and before IsValid for that rule to take part. IsValid then runs each
 * listed field's check and combines the results.
 */
using Evvotix.Validation;
using System;
namespace Evvotix.ViewModels.Data
{
    public class CreateAssigmentViewModel
    {
        public ValidatableObject<string> Title { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> Text { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> TeacheId { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> SendTo { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<DateTime> EndDate { get; set; } = new ValidatableObject<DateTime>();
        public ValidatableObject<DateTime> StartDate { get; set; } = new ValidatableObject<DateTime>();
        public ValidatableObject<string> Attachement { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> AttachmentType { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> SubjectId { get; set; } = new ValidatableObject<string>();
        public CreateAssigmentViewModel()
        {
            // Date strips the time of day, so both dates start at midnight today and are equal
            // until the user changes one.
            StartDate.Value = DateTime.Now.Date;
            EndDate.Value = DateTime.Now.Date;
            Title.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال اسم الامتحان" });
            Text.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال اسم وصف للامتحان" });
            SendTo.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإضافة فصل على الأقل" });
            EndDate.Validations.Add(new FutureDateRule<DateTime> { ValidationMessage = "اختر تاريخًا أكبر من تاريخ اليوم" });
            SubjectId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإختيار مادة" });
        }
        public void UpdateValidation()
        {
            // The rule copies StartDate.Value at call time, so a later change to StartDate does
            // not reach it unless this method runs again.
            EndDate.Validations.Add(new NotEqualStartDateRule<DateTime> { StartDate = StartDate.Value, ValidationMessage = "تاريخ الانتهاء يجب أن يكون أكبر من تاريخ البدء" });
        }
        public bool IsValid()
        {
            // Each check runs in its own statement before the && on the return, so every field is
            // validated and can show its message even when an earlier field fails.
            var IsTitleValid = Title.Validate();
            var IsTextValid = Text.Validate();
            var IsTeacheIdValid = TeacheId.Validate();
            var IsSendToValid = SendTo.Validate();
            var IsEndDateValid = EndDate.Validate();
            // The attachment is optional: with a null value its check is skipped and counted as
            // passing.
            var IsAttachementValid = Attachement.Value != null ? Attachement.Validate() : true;
            var IsSubjectIdValid = SubjectId.Validate();
            return IsTitleValid && IsTextValid && IsTeacheIdValid && IsSendToValid && IsEndDateValid && IsAttachementValid && IsSubjectIdValid;
        }
    }
}
