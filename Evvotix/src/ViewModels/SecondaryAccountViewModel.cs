/*
 * Backs a form for a secondary account. Plain fields such as UserId, MobileNumber, Country,
 * Governorate, YOB, Gender and AvatarId sit beside picker lists and the items chosen from them.
 * Each Selected* setter copies the chosen item's Id into its integer field, so the fields that
 * validation and callers read follow the pickers. The constructors chain: the parameterless one
 * wires the checkbox command, the list one builds the year list and copies the given governorates
 * and avatars, and the full one assigns stored values and then resolves them back to items in
 * those lists. Choosing an avatar also restyles the avatars in AvatarsList so the chosen one
 * stands out.
 */
using Plugin.DeviceOrientation.Abstractions;
using Prism.Mvvm;
using Evvotix.Models;
using Evvotix.Validator;
using Evvotix.Validator.CustomDataAnnotation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;

namespace Evvotix.ViewModels
{
    public class SecondaryAccountViewModel : ValidatableBase
    {
        public SecondaryAccountViewModel()
        {
            // The command receives the tapped Governorate, and CountryChecked flips the IsChekecd
            // flag on SelectedGovernorate.
            CheckedChangedCommand = new Xamarin.Forms.Command<Governorate>((item) => CountryChecked(item));
            // Starts with a blank Governorate rather than null, so the IsChekecd toggle has an
            // object to act on before any selection is made.
            SelectedGovernorate = new Governorate();
        }

        private void CountryChecked(Governorate item)
        {
            SelectedGovernorate.IsChekecd = !SelectedGovernorate.IsChekecd;
        }

        public SecondaryAccountViewModel(List<Governorate> governorates, List<AvatarViewModel> avatarList = null) : this()
        {
            // The year list is always filled, but a null governorates or avatarList argument
            // leaves that list null.
            YearsOfBirthList = new ObservableCollection<YearsOfBirth>(GetYOBList());
            if (governorates != null)
                GovernoratesList = new ObservableCollection<Governorate>(governorates);
            if (avatarList != null)
            {
                AvatarsList = new ObservableCollection<AvatarViewModel>(avatarList);
            }
            // Assigning SelectedGovernorate runs its setter, which also sets Governorate to this
            // blank item's Id.
            SelectedGovernorate = new Governorate();
        }

        /// <summary>
        /// Restores a saved account. Governorate is assigned before the lookup because the
        /// SelectedGovernorate setter writes the found item's Id back into Governorate. Each lookup
        /// uses FirstOrDefault, so an unmatched id gives a null selection while the integer field
        /// keeps the passed value.
        /// </summary>
        public SecondaryAccountViewModel(string userId, string mobileNumber, int country, int governorate, int yob, int gender, int avatarId, string avatarImage, List<Governorate> governorates, List<AvatarViewModel> avtarsList) : this(governorates, avtarsList)
        {
            UserId = userId;
            MobileNumber = mobileNumber;
            Country = country;
            Governorate = governorate;
            // The governorate is looked up only when a country is given; with country 0,
            // SelectedGovernorate stays the blank item from the chained constructor.
            if (country != 0)
                SelectedGovernorate = GovernoratesList.Where(g => g.Id == governorate).FirstOrDefault();
            YOB = yob;
            if (yob != 0)
                SelectedYearsOfBirth = YearsOfBirthList.Where(y => y.id == yob).FirstOrDefault();
            Gender = gender;
            AvatarId = avatarId;
            if (avatarId != 0)
                SelectedAvatar = AvatarsList.Where(a => a.Id == avatarId).FirstOrDefault();
            AvatarImage = avatarImage;


            // Marks the restored or blank governorate as checked; a failed lookup leaves it null,
            // hence the guard.
            if (SelectedGovernorate != null)
                SelectedGovernorate.IsChekecd = true;
        }

        private ICommand checkedChangedCommand;

        public ICommand CheckedChangedCommand
        {
            get { return checkedChangedCommand; }
            set
            {
                if (object.Equals(checkedChangedCommand, value))
                {
                    return;
                }
                checkedChangedCommand = value;
                RaisePropertyChanged("CheckedChangedCommand");
            }
        }

        private string _userId;
        public string UserId
        {
            get => _userId;
            set
            {
                // The ordinal comparison returns before SetProperty, and so before any change
                // event, when the text is unchanged; each setter below has the same kind of early
                // return.
                if (string.Equals(_userId, value, System.StringComparison.Ordinal))
                    return;
                SetProperty(ref _userId, value);
            }
        }

        private string _mobileNumber;
        /// <summary>
        /// The custom MobileNumber rule does the checking; its message asks the user for a valid
        /// 11-digit mobile number.
        /// </summary>
        [MobileNumber(ErrorMessage = "من فضلك قم بإدخال رقم موبايل صحيح (يتكون من 11 رقمًا)")]
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                if (string.Equals(_mobileNumber, value, System.StringComparison.Ordinal))
                    return;
                SetProperty(ref _mobileNumber, value);
            }
        }

        private int _country;
        public int Country
        {
            get => _country;
            set
            {
                if (_country == value)
                    return;
                SetProperty(ref _country, value);
            }
        }

        private int _governorate;
        /// <summary>
        /// The attribute receives the property names "Country" and "Governorate" as strings, along
        /// with the values 1 and 0, so renaming either property means updating these strings.
        /// </summary>
        [RequiredIfCountry("Country", 1, "Governorate", 0, ErrorMessage = "من فضلك قم باختيار المحافظة")]
        public int Governorate
        {
            get => _governorate;
            set
            {
                if (_governorate == value)
                    return;
                SetProperty(ref _governorate, value);
            }
        }

        private int _yob;
        public int YOB
        {
            get => _yob;
            set
            {
                if (_yob == value)
                    return;
                SetProperty(ref _yob, value);
            }
        }

        private int _gender;
        public int Gender
        {
            get => _gender;
            set
            {
                if (_gender == value)
                    return;
                SetProperty(ref _gender, value);
            }
        }

        private int _avatarId;
        public int AvatarId
        {
            get => _avatarId;
            set
            {
                if (_avatarId == value)
                    return;
                SetProperty(ref _avatarId, value);
            }
        }

        private string _avatarImage;
        public string AvatarImage
        {
            get => _avatarImage;
            set
            {
                if (string.Equals(_avatarImage, value, System.StringComparison.Ordinal))
                    return;
                SetProperty(ref _avatarImage, value);
            }
        }

        private ObservableCollection<AvatarViewModel> avatarsList;
        public ObservableCollection<AvatarViewModel> AvatarsList
        {
            get => avatarsList;
            set
            {
                // The getter returns the field, and collection equality is by reference, so only
                // the same instance returns early; a new collection with the same items still
                // replaces the old one.
                if (object.Equals(AvatarsList, value))
                {
                    return;
                }
                SetProperty(ref avatarsList, value);
            }
        }

        private AvatarViewModel _SelectedAvatar;
        public AvatarViewModel SelectedAvatar
        {
            get => _SelectedAvatar;
            set
            {
                if (object.Equals(_SelectedAvatar, value))
                    return;
                // The field is set and the change raised before the restyling below, so
                // SelectedAvatar already returns the new value inside the loops' Id comparisons.
                _SelectedAvatar = value;
                RaisePropertyChanged("SelectedAvatar");
                // A null selection clears the field but leaves AvatarId and the avatars' styling
                // as they were.
                if (value != null)
                {
                    AvatarId = value.Id;

                    if (AvatarsList != null)
                    {
                        // Every avatar is first reset to scale 1. The first one whose Id equals
                        // the selection then gets scale 2, a shadow, a gray background and a
                        // border of 1. A second pass gives every other avatar no shadow, a white
                        // background and no border. Example: with ids 3, 5 and 7 and 5 chosen, 5
                        // ends at scale 2 on gray, and 3 and 7 at scale 1 on white. Matching is by
                        // Id, so the chosen object need not be the same instance as the list item.
                        foreach (AvatarViewModel item in AvatarsList)
                        {
                            item.AvatarScale = 1;
                        }
                        AvatarViewModel avatar = AvatarsList.Where(a => a.Id == SelectedAvatar.Id).FirstOrDefault();
                        avatar.AvatarScale = 2;
                        avatar.AvatarFrameShadow = true;
                        avatar.FrameBackground = Xamarin.Forms.Color.Gray;
                        avatar.Avatarborder = new Xamarin.Forms.Thickness(1);
                        foreach (AvatarViewModel item in AvatarsList)
                        {
                            if (item.Id != SelectedAvatar.Id)
                            {

                                item.AvatarFrameShadow = false;
                                item.FrameBackground = Xamarin.Forms.Color.White;
                                item.Avatarborder = new Xamarin.Forms.Thickness(0);
                            }
                        }
                    }
                }

            }
        }

        private ObservableCollection<Governorate> _governoratesList;
        public ObservableCollection<Governorate> GovernoratesList
        {
            get => _governoratesList;
            set
            {
                if (object.Equals(GovernoratesList, value))
                {
                    return;
                }
                _governoratesList = value;
                RaisePropertyChanged("GovernoratesList");
            }
        }

        /// <summary>
        /// Starts as a blank item, so SelectedGovernorate is not null until something assigns null.
        /// </summary>
        private Governorate _SelectedGovernorate = new Governorate();

        public Governorate SelectedGovernorate
        {
            get => _SelectedGovernorate;
            set
            {
                if (object.Equals(_SelectedGovernorate, value))
                    return;
                _SelectedGovernorate = value;
                RaisePropertyChanged("SelectedGovernorate");
                RaisePropertyChanged("_SelectedGovernorate");
                // Copies the chosen Id into Governorate so the RequiredIfCountry rule sees the
                // selection; a null selection leaves Governorate unchanged.
                if (value != null)
                    Governorate = value.Id;
            }
        }

        private ObservableCollection<YearsOfBirth> _yearsOfBirthList = new ObservableCollection<YearsOfBirth>();
        public ObservableCollection<YearsOfBirth> YearsOfBirthList
        {
            get => _yearsOfBirthList;
            set
            {
                if (object.Equals(YearsOfBirthList, value))
                {
                    return;
                }
                _yearsOfBirthList = value;
                RaisePropertyChanged("YearsOfBirthList");
            }
        }

        private YearsOfBirth _SelectedYearsOfBirth;
        public YearsOfBirth SelectedYearsOfBirth
        {
            get => _SelectedYearsOfBirth;
            set
            {
                if (object.Equals(_SelectedYearsOfBirth, value))
                    return;
                _SelectedYearsOfBirth = value;
                RaisePropertyChanged("SelectedYearsOfBirth");
                // Clearing the selection keeps the previous YOB.
                if (SelectedYearsOfBirth != null)
                    YOB = value.id;
            }
        }


        /// <summary>
        /// Returns 101 entries, from the current year N down through N-1 and so on to N-100. Each
        /// entry's id holds the year as a number and its name holds the same year as text.
        /// </summary>
        private List<YearsOfBirth> GetYOBList()
        {
            var yearsOfBirth = new List<YearsOfBirth>();
            for (int i = 0; i <= 100; i++)
            {
                yearsOfBirth.Add(new YearsOfBirth { id = (System.DateTime.Now.Year) - i, name = ((System.DateTime.Now.Year) - i).ToString() });
            }

            return yearsOfBirth;
        }

        /// <summary>
        /// True when a has the same Id as the current SelectedAvatar.
        /// </summary>
        private bool CheckAvatarSelection(AvatarViewModel a)
        {
            return a.Id == SelectedAvatar.Id;
        }


    }
}
