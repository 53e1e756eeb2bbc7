/*
 * Holds and validates the inputs of a create-quiz form (title, description, subject, lesson,
 * target classes and a start/end date pair), all exposed as Prism bindable properties. The
 * constructor fills in the dates and attaches per-field rules, including a list rule on the class
 * ids and date rules on both dates. IsValid first refreshes the end-date rule that depends on the
 * start date through UpdateValidation, then runs each field's check and combines them, so callers
 * need no separate refresh step.
 */
using Prism.Mvvm;
using Evvotix.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Evvotix.ViewModels.Data
{
    public class CreateQuizViewModel : BindableBase
    {
        private ValidatableObject<string> title = new ValidatableObject<string>();
        private ValidatableObject<string> description = new ValidatableObject<string>();
        private ValidatableObject<string> subjectId = new ValidatableObject<string>();
        /// <summary>
        /// Validated with IsNotZeroRule; an int value starts out as 0 until a lesson is chosen.
        /// </summary>
        private ValidatableObject<int> lessonId = new ValidatableObject<int>();
        private ValidatableObject<List<int>> classesId = new ValidatableObject<List<int>>();
        private ValidatableObject<DateTime> endDate = new ValidatableObject<DateTime>();
        /// <summary>
        /// A plain DateTime rather than a ValidatableObject, taken from DateTime.Now with the time
        /// of day kept; IsValid does not read it.
        /// </summary>
        private DateTime sStartDate = DateTime.Now;
        private ValidatableObject<DateTime> startDate = new ValidatableObject<DateTime>();

        public CreateQuizViewModel()
        {
            StartDate.Value = DateTime.Now.Date;
            // StartDate is set to midnight today and EndDate to midnight tomorrow, so the default
            // pair starts one day apart rather than equal.
            EndDate.Value = DateTime.Now.Date.AddDays(1);
            Title.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال اسم الامتحان" });
            Description.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم بإدخال اسم وصف للامتحان" });
            SubjectId.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "من فضلك قم باختيار مادة" });
            LessonId.Validations.Add(new IsNotZeroRule<int> { ValidationMessage = "من فضلك قم باختيار درس" });
            StartDate.Validations.Add(new FutureDateRule<DateTime> { ValidationMessage = "اختر تاريخًا أكبر من تاريخ اليوم" });
            EndDate.Validations.Add(new FutureDateRule<DateTime> { ValidationMessage = "اختر تاريخًا أكبر من تاريخ اليوم" });
            // The list rule is built with the constructor argument 1 and applies to the list held
            // in ClassesId.Value.
            ClassesId.Validations.Add(new EnsureOneElementAtListRule<List<int>>(1) { ValidationMessage = "من فضلك قم بإضافة فصل على الأقل" });
        }
        /// <summary>
        /// Each wrapper property follows one pattern: skip when object.Equals finds the new value
        /// equal to the current one, otherwise store it and raise PropertyChanged with the caller's
        /// member name. Rules added in the constructor live on the original instances, so a
        /// replacement assigned here arrives without them.
        /// </summary>
        public ValidatableObject<string> Title
        {
            get => title;
            set
            {
                if (object.Equals(Title, value))
                    return;

                title = value;
                OnPropertyChanged();
            }
        }

        public ValidatableObject<string> Description
        {
            get => description;
            set
            {
                if (object.Equals(Description, value))
                    return;

                description = value;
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
        public ValidatableObject<int> LessonId
        {
            get => lessonId;
            set
            {
                if (object.Equals(LessonId, value))
                    return;

                lessonId = value;
                OnPropertyChanged();
            }
        }
        public ValidatableObject<List<int>> ClassesId
        {
            get => classesId;
            set
            {
                if (object.Equals(ClassesId, value))
                    return;

                classesId = value;
                OnPropertyChanged();
            }
        }
        public ValidatableObject<DateTime> EndDate
        {
            get => endDate;
            set
            {
                if (object.Equals(EndDate, value))
                    return;

                endDate = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// This property holds a plain DateTime and compares the backing field directly, so setting
        /// the same date raises no notification.
        /// </summary>
        public DateTime SStartDate
        {
            get => sStartDate;
            set
            {
                if (object.Equals(sStartDate, value))
                    return;

                sStartDate = value;
                OnPropertyChanged();
            }
        }
        public ValidatableObject<DateTime> StartDate
        {
            get => startDate;
            set
            {
                if (object.Equals(StartDate, value))
                    return;

                startDate = value;
                OnPropertyChanged();
            }
        }
        public void UpdateValidation()
        {
            // ToList snapshots the matching rules first so the removals do not alter the
            // collection while it is being enumerated. Removing the old ones keeps a single
            // start-date rule on EndDate no matter how often this runs.
            foreach (var oldRule in EndDate.Validations.OfType<NotEqualStartDateRule<DateTime>>().ToList())
                EndDate.Validations.Remove(oldRule);
            EndDate.Validations.Add(new NotEqualStartDateRule<DateTime> { StartDate = StartDate.Value, ValidationMessage = "تاريخ الانتهاء يجب أن يكون أكبر من تاريخ البدء" });
        }
        public bool IsValid()
        {
            // Runs on every IsValid call, so EndDate's start-date rule is replaced each time
            // with one holding the start date at this call.
            UpdateValidation();
            // All seven checks run before the && combination, so each field shows its own message
            // instead of stopping at the first failure.
            var IsTitleValid = Title.Validate();
            var IsDescriptionValid = Description.Validate();
            var IsSubjectIdValid = SubjectId.Validate();
            var IsLessonIdValid = LessonId.Validate();
            var IsClassesIdValid = ClassesId.Validate();
            var IsStartDateValid = StartDate.Validate();
            var IsEndDateValid = EndDate.Validate();

            return IsTitleValid && IsDescriptionValid && IsSubjectIdValid && IsLessonIdValid && IsClassesIdValid && IsStartDateValid && IsEndDateValid;
        }
    }
}
