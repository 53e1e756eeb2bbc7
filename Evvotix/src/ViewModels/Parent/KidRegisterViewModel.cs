/*
 * Holds the form state for registering a kid: a full name, a school year, a year of birth and a
 * gender. Each is checked by a data-annotation attribute with an Arabic message. The constructor
 * fills two picker lists, the last 101 years from GetYOBList and six fixed school years. The
 * selected-item setters then copy the chosen item's id into the validated int properties. Gender
 * arrives as text through SelectedgenderCommand and is parsed into Gender, and setters return
 * early on an equal value, so repeats raise no change notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Prism.Services;
using Evvotix.Validator;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Parent
{
    public partial class KidRegisterViewModel : ValidatableBase
    {

        /// <summary>
        /// Backing field for GetGenderCommand; the constructor assigns it once, which raises a
        /// change notification for the binding.
        /// </summary>
        private ICommand _GetGenderCommand;

        public ICommand GetGenderCommand
        {
            get
            {
                return _GetGenderCommand;
            }
            set
            {
                if (Equals(_GetGenderCommand, value)) return;
                _GetGenderCommand = value;
                OnPropertyChanged(nameof(GetGenderCommand));
            }
        }
        private string _parentId;
        /// <summary>
        /// Public face of the private parentId property. A real change goes through parentId, which
        /// raises ParentId itself, and then this setter raises ParentId again, so bindings see two
        /// notifications per change.
        /// </summary>
        public string ParentId
        {
            get
            {
                return parentId;
            }
            set
            {
                if (string.Equals(ParentId, value, StringComparison.Ordinal))
                {
                    return;
                }

                parentId = value;
                OnPropertyChanged(nameof(ParentId));
            }
        }
        /// <summary>
        /// Stores into _parentId using an ordinal comparison, so strings that differ only in case
        /// count as a change.
        /// </summary>
        private string parentId
        {
            get
            {
                return _parentId;
            }
            set
            {
                if (string.Equals(_parentId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parentId = value;
                OnPropertyChanged(nameof(ParentId));
                OnPropertyChanged(nameof(parentId));
            }
        }
  




        /// <summary>
        /// Required fails on null and, by the attribute's default, on an empty or whitespace-only
        /// name.
        /// </summary>
        [Required(ErrorMessage = "من فضلك قم بإدخال الاسم")]
        public string FullName
        {
            get { return fullName; }
            set
            {
                if (string.Equals(fullName, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref fullName, value);
            }
        }
        /// <summary>
        /// The regex is applied to the int's string form, so only 1 through 6 pass; the default 0
        /// fails. These are the same values as the year_id entries in StageYears.
        /// </summary>
        [RegularExpression(@"^([1-6])$",
          ErrorMessage = "من فضلك قم باختيار سنة دراسية")]
        public int StudingYear
        {
            get { return studingYear; }
            set {
                if (studingYear == value)
                {
                    return;
                }
                SetProperty(ref studingYear, value); }
        }
        /// <summary>
        /// Matched against the number as text: the lookahead rejects 0, the unset default, and a
        /// leading minus sign never matches, so only positive numbers such as 7 pass.
        /// </summary>
        [RegularExpression(@"^(?!0*(\.0+)?$)(\d+|\d*\.\d+)$", ErrorMessage = "من فضلك قم باختيار تاريخ ميلاد")]
        public int YOB
        {
            get { return _YOB; }
            set {
                if (_YOB == value)
                {
                    return;
                }
                SetProperty(ref _YOB, value); }
        }
        /// <summary>
        /// Same positive-number rule as YOB, so Gender stays invalid until SelectedgenderCommand
        /// sets a value above zero.
        /// </summary>
        [RegularExpression(@"^(?!0*(\.0+)?$)(\d+|\d*\.\d+)$", ErrorMessage = "من فضلك قم باختيار النوع")]
        public int Gender
        {
            get { return gender; }
            set {
                if (gender == value)
                {
                    return;
                }
                SetProperty(ref gender, value); }
        }
        private string fullName;
        private int studingYear;
        private int _YOB;
        private int gender;
        /// <summary>
        /// The empty list assigned first is replaced straight away by the generated years. The
        /// selected items are set to new blank models, and their setters copy those models' ids
        /// into YOB and StudingYear.
        /// </summary>
        public KidRegisterViewModel() {
            YearsOfBirthList = new List<Models.YearsOfBirth>();
            SelectedYearsOfBirth = new Models.YearsOfBirth();
            SelectedstudingYear = new Models.SupportedYear();
            YearsOfBirthList = GetYOBList().YOB;

            // Fixed list of six school years; year_id 1 to 6 is exactly what the StudingYear
            // pattern accepts.
            StageYears = new List<Models.SupportedYear>
            {
                new Models.SupportedYear
                {
                    year_id = 1,
                    display_name = "الصف الأول الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 2,
                    display_name = "الصف الثانى الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 3,
                    display_name = "الصف الثالث الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 4,
                    display_name = "الصف الرابع الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 5,
                    display_name = "الصف الخامس الابتدائى"
                },
                new Models.SupportedYear
                {
                    year_id = 6,
                    display_name = "الصف السادس الابتدائى"
                }
            };
            // Wraps GetGender so the view can bind to it as an ICommand.
            GetGenderCommand = new Command(() => { GetGender(); });
        }

        private List<Models.YearsOfBirth> yearsOfBirthList;

        /// <summary>
        /// Private layer under YearsOfBirthList that stores the list and raises notifications for
        /// both names; the public setter then raises YearsOfBirthList once more.
        /// </summary>
        private List<Models.YearsOfBirth> _yearsOfBirthList
        {
            get
            {
                return yearsOfBirthList;
            }
            set
            {
                if (Equals(_yearsOfBirthList, value))
                {
                    return;
                }

                yearsOfBirthList = value;
                OnPropertyChanged(nameof(YearsOfBirthList));
                OnPropertyChanged(nameof(_yearsOfBirthList));
            }
        }
        public List<Models.YearsOfBirth> YearsOfBirthList
        {
            get { return _yearsOfBirthList; }
            set
            {
                if (Equals(YearsOfBirthList, value))
                {
                    return;
                }

                _yearsOfBirthList = value;
                RaisePropertyChanged(nameof(YearsOfBirthList));
            }
        }

        private Models.YearsOfBirth _SelectedYearsOfBirth;

        /// <summary>
        /// Picker selection for year of birth: a non-null item also sets YOB from its id, while
        /// clearing it to null leaves YOB at its last value.
        /// </summary>
        public Models.YearsOfBirth SelectedYearsOfBirth
        {
            get
            {
                return _SelectedYearsOfBirth;
            }
            set
            {
                if (Equals(_SelectedYearsOfBirth, value))
                {
                    return;
                }
                _SelectedYearsOfBirth = value;
                RaisePropertyChanged(nameof(SelectedYearsOfBirth));
                if (SelectedYearsOfBirth != null)
                {
                    YOB = SelectedYearsOfBirth.id;
                }
            }
        }
        private Models.SupportedYear _selectedstudingYear;

        /// <summary>
        /// Same pattern for school year: a non-null item copies year_id into StudingYear, and null
        /// leaves it unchanged.
        /// </summary>
        public Models.SupportedYear SelectedstudingYear
        {
            get
            {
                return _selectedstudingYear;
            }
            set
            {
                if (Equals(_selectedstudingYear, value))
                {
                    return;
                }
                _selectedstudingYear = value;
                RaisePropertyChanged(nameof(SelectedstudingYear));
                if (SelectedstudingYear != null)
                {
                    StudingYear = SelectedstudingYear.year_id;
                }
            }
        }
        List<Models.SupportedYear> stageYears;
        public List<Models.SupportedYear> StageYears
        {
            get
            {
                return stageYears;
            }
            set
            {
                if (Equals(StageYears, value))
                {
                    return;
                }

                stageYears = value;
                RaisePropertyChanged(nameof(StageYears));
            }
        }
        /// <summary>
        /// Each read builds a new command. The parameter is the gender as text, for example "2"
        /// sets Gender to 2. Null or empty is ignored, and non-numeric text makes Convert.ToInt32
        /// throw.
        /// </summary>
        public Prism.Commands.DelegateCommand<string> SelectedgenderCommand
        {
            get
            {
                return new Prism.Commands.DelegateCommand<string>((gender) => {
                    if (!String.IsNullOrEmpty(gender))
                    {
                        Gender = Convert.ToInt32(gender);
                    }
                });
            }
        }
        /// <summary>
        /// Builds 101 entries counting down from the current year to 100 years back, each with id
        /// equal to the year and name its text. With current year Y, the list runs Y, Y-1, ...,
        /// Y-100.
        /// </summary>
        public Models.YearsOfBirthModel GetYOBList()
        {
            Models.YearsOfBirthModel ItemsViewModel = new Models.YearsOfBirthModel();

            for (int i = 0; i <= 100; i++)
            {
                ItemsViewModel.YOB.Add(new Models.YearsOfBirth { id = DateTime.Now.Year - i, name = (DateTime.Now.Year - i).ToString() });

            }
            return ItemsViewModel;
        }
    }
}
