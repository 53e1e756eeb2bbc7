using Evvotix.Constant;
using Evvotix.Validation;
using Prism.Mvvm;
using Role = Evvotix.Models.UserRole;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// The form of a child account the parent creates: the account with the grade and year of
    /// birth pickers' lists.
    /// </summary>
    public class AccountViewModel : BindableBase
    {
        private BaseAccount _userAccount;
        private SupportedYearViewModel _studyingYearViewModel;
        private YearsOfBirthViewModel _yearsViewModel;

        public BaseAccount UserAccount { get => _userAccount; set => SetProperty(ref _userAccount, value); }

        public SupportedYearViewModel StudyingYearViewModel { get => _studyingYearViewModel; set => SetProperty(ref _studyingYearViewModel, value); }

        public YearsOfBirthViewModel YearsViewModel { get => _yearsViewModel; set => SetProperty(ref _yearsViewModel, value); }

        /// <summary>A new, empty child account with the grades and years of birth to pick.</summary>
        public void CreateStudentRelative()
        {
            UserAccount = new StudentRelativeAccount();
            StudyingYearViewModel = new SupportedYearViewModel();
            YearsViewModel = new YearsOfBirthViewModel();
        }
    }

    /// <summary>
    /// A child account made by its parent: a name, a grade, a year of birth and a gender; no
    /// e-mail, mobile or password of its own.
    /// </summary>
    public class StudentRelativeAccount : BaseAccount
    {
        public StudentRelativeAccount()
        {
            UserRole = (int)Role.Student;
            YOB.Validations.Add(new IsNotZeroRule<int> { ValidationMessage = Strings.ValidationStudentYOBRequired });
            Gender.Validations.Add(new IsNotZeroRule<int> { ValidationMessage = Strings.ValidationStudentGenderRequired });
        }

        public override bool IsValid()
        {
            bool isFullNameValid = FullName.Validate();
            bool isStudyingYearValid = StudyingYear.Validate();
            bool isYOBValid = YOB.Validate();
            bool isGenderValid = Gender.Validate();
            return isFullNameValid && isStudyingYearValid && isYOBValid && isGenderValid;
        }
    }
}
