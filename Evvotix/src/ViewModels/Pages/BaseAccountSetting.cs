/*
 * Holds a user's editable account fields for a settings page and keeps each raw id in step with a
 * list-backed picker. The constructor that takes a User builds the year, governorate and avatar
 * lists first, copies the user's values, and then looks up the matching picker items. Each
 * Selected* setter writes the picked item's id back into its id property. Picker and id therefore
 * stay in sync in both directions. Picking an avatar also restyles every avatar in the list so
 * that the chosen one stands out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Evvotix.Models;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Pages
{
    /// <summary>
    /// Base for the account-settings view models; BaseStudent extends it with a studying year.
    /// </summary>
    public class BaseAccountSetting : Validator.ValidatableBase
    {
     
        #region Properties

        #region Fields

        string _userId;
        string _FacebookId;
        string _GoogleId;
        int _userRole;
        string _fullName;
        int _country;
        int _governorate;
        int _yob;
        int _gender;
        int _avatarId;
        string _avatarImage;
        /// <summary>
        /// The attach statuses hold "0" or "1". They start at "0", and the User constructor
        /// switches each one to "1" when the matching external id is non-empty.
        /// </summary>
        private string _AttachFacebookStatus = "0";
        private string _AttachGoogleStatus = "0";
        #endregion

        #region Avatars
        ObservableCollection<AvatarViewModel> avatarsList;
        private AvatarViewModel _SelectedAvatar;
        DelegateCommand<AvatarViewModel> _SelectAvatarCommand;
        #endregion

        #region Governorates

        ObservableCollection<Governorate> _governoratesList;
        /// <summary>
        /// Starts as an empty Governorate rather than null, so a binding sees an object before any
        /// user is loaded.
        /// </summary>
        private Governorate _SelectedGovernorate = new Governorate();

        #endregion

        #region YearsOfBirth
        /// <summary>
        /// Created empty so the parameterless constructor leaves a non-null, empty year list.
        /// </summary>
        ObservableCollection<YearsOfBirth> _yearsOfBirthList = new ObservableCollection<YearsOfBirth>();
        private YearsOfBirth _SelectedYearsOfBirth;
        #endregion

        #endregion


        #region Ctor
        /// <summary>
        /// Leaves every list except the empty year list unset, so callers must assign them before
        /// the pickers or SelectAvatarCommand are used.
        /// </summary>
        public BaseAccountSetting() : base()
        {


        }

        public BaseAccountSetting(List<Governorate> governorates, List<AvatarViewModel> avatarList = null) : base()
        {

        }

        /// <summary>
        /// Needs a non-null currentUser, because its members are read without checks. The lists are
        /// built before the copy so the Selected* lookups below have items to search.
        /// </summary>
        public BaseAccountSetting(User currentUser, List<Governorate> governorates, List<AvatarViewModel> avatarList = null) : this()
        {


            YearsOfBirthList = new ObservableCollection<YearsOfBirth>(GetYOBList());

            if (governorates != null)
            {
                GovernoratesList = new ObservableCollection<Governorate>(governorates);
            }
            if (avatarList != null)
            {
                AvatarsList = new ObservableCollection<AvatarViewModel>(avatarList);
            }
            #region parms
            // Resets to a fresh placeholder, which the governorate lookup below may replace.
            SelectedGovernorate = new Governorate();
            UserId = currentUser.UserId;
            UserRole = currentUser.UserRole;
            FullName = currentUser.FullName;
            FacebookId = currentUser.FacebookId;
            GoogleId = currentUser.GoogleId;
            Country = currentUser.Country;
            Governorate = currentUser.Governorate;
            // A governorate is looked up only for a user with a non-zero country. If
            // GovernoratesList is null or has no match, SelectedGovernorate becomes null and its
            // setter leaves Governorate as copied above.
            if (currentUser.Country != 0)
            {
                SelectedGovernorate = GovernoratesList?.Where(g => g.Id == currentUser.Governorate).FirstOrDefault();
            }

            YOB = currentUser.YOB;
            // A year outside the generated 101-year range gives null here, so YOB keeps the user's
            // value with no selected item.
            if (currentUser.YOB != 0)
            {
                SelectedYearsOfBirth = YearsOfBirthList.Where(y => y.id == currentUser.YOB).FirstOrDefault();
            }
            Gender = currentUser.Gender;
            AvatarId = currentUser.AvatarId;
            // Setting SelectedAvatar also restyles the whole avatar list. With no match, AvatarId
            // keeps the copied value.
            if (currentUser.AvatarId != 0)
            {
                SelectedAvatar = AvatarsList?.Where(a => a.Id == currentUser.AvatarId).FirstOrDefault();
            }
            AvatarImage = currentUser.AvatarImage;
            #endregion

            // A non-empty external id marks that account as attached ("1"); otherwise the default
            // "0" stays.
            if (!string.IsNullOrEmpty(currentUser.GoogleId))
            {
                AttachGoogleStatus = "1";
            }

            if (!string.IsNullOrEmpty(currentUser.FacebookId))
            {
                AttachFacebookStatus = "1";
            }
        }

        #endregion

        #region Properties


        public string UserId
        {
            get => _userId;
            set
            {
                // Returns on an identical value so this setter raises no change notification. The
                // same guard is repeated by every setter below.
                if (string.Equals(_userId, value))
                    return;
                SetProperty(ref _userId, value);
            }
        }

        public string FacebookId
        {
            get => _FacebookId;
            set
            {
                if (string.Equals(_FacebookId, value))
                    return;
                SetProperty(ref _FacebookId, value);
            }
        }

        public string GoogleId
        {
            get => _GoogleId;
            set
            {
                if (string.Equals(_GoogleId, value))
                    return;
                SetProperty(ref _GoogleId, value);
            }
        }

        public int UserRole
        {
            get => _userRole;
            set
            {
                if (_userRole == value)
                    return;
                SetProperty(ref _userRole, value);
            }
        }

        [System.ComponentModel.DataAnnotations.Required(ErrorMessage = "من فضلك قم بإدخال الاسم")]
        public string FullName
        {
            get => _fullName;
            set
            {
                if (string.Equals(_fullName, value))
                    return;
                SetProperty(ref _fullName, value);
            }
        }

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

        /// <summary>
        /// Whether Governorate is valid depends on the Country property, which this attribute names
        /// in its arguments.
        /// </summary>
        [Validator.CustomDataAnnotation.RequiredIfCountry("Country", 1, "Governorate", 0, ErrorMessage = "من فضلك قم باختيار المحافظة")]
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

        public string AvatarImage
        {
            get => _avatarImage;
            set
            {
                if (string.Equals(_avatarImage, value))
                    return;
                SetProperty(ref _avatarImage, value);
            }
        }

        public string AttachFacebookStatus
        {
            get => _AttachFacebookStatus;
            set
            {
                if (string.Equals(_AttachFacebookStatus, value))
                    return;
                SetProperty(ref _AttachFacebookStatus, value);
            }
        }

        public string AttachGoogleStatus
        {
            get => _AttachGoogleStatus;
            set
            {
                if (string.Equals(_AttachGoogleStatus, value))
                    return;
                SetProperty(ref _AttachGoogleStatus, value);
            }
        }

        public ObservableCollection<AvatarViewModel> AvatarsList
        {
            get => avatarsList;
            set
            {
                // This is a reference comparison, so a new collection with equal items still
                // replaces the old one.
                if (Equals(AvatarsList, value))
                    return;
                SetProperty(ref avatarsList, value);
                // Also raises a notification for SelectAvatarCommand, so views bound to it re-read
                // the command after the list changes.
                OnPropertyChanged(nameof(SelectAvatarCommand));
            }
        }


        public AvatarViewModel SelectedAvatar
        {
            get { return _SelectedAvatar; }
            set
            {
                // Setting the same avatar again returns here without restyling anything.
                if (Equals(_SelectedAvatar, value))
                    return;
                _SelectedAvatar = value;
                RaisePropertyChanged(nameof(SelectedAvatar));

                // A null selection changes nothing further: AvatarId and the avatar styling keep
                // their previous values.
                if (value != null)
                {
                    AvatarId = value.Id;

                    if (AvatarsList != null)
                    {
                        // The first pass resets every avatar's scale to 1.0. The chosen avatar is
                        // then enlarged to 2.0 and given a shadow, a gray background and a 1.0
                        // border.
                        foreach (var item in AvatarsList)
                        {
                            item.AvatarScale = 1.0;
                        }

                        // The match is looked up by Id in AvatarsList, so the styled object is the
                        // list's own item even when value is a different instance with the same
                        // Id.
                        var SelectedAvatarObj = AvatarsList.Where(a => a.Id == SelectedAvatar.Id).FirstOrDefault();
                        SelectedAvatarObj.AvatarScale = 2.0;
                        SelectedAvatarObj.AvatarFrameShadow = true;
                        SelectedAvatarObj.FrameBackground = Xamarin.Forms.Color.Gray;
                        SelectedAvatarObj.Avatarborder = 1.0f;

                        // The second pass strips the shadow, background and border from every
                        // avatar with a different Id, so only items with the selected Id stay
                        // highlighted.
                        foreach (var item in AvatarsList)
                        {
                            if (item.Id != SelectedAvatar.Id)
                            {
                                item.AvatarFrameShadow = false;
                                item.FrameBackground = Xamarin.Forms.Color.White;
                                item.Avatarborder = 0.0f;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Created lazily on first read and then reused. It routes the tapped avatar through
        /// SelectedAvatar, then sets every other avatar's background to Transparent, replacing the
        /// White that the setter applied.
        /// </summary>
        public DelegateCommand<AvatarViewModel> SelectAvatarCommand =>
            _SelectAvatarCommand ?? (_SelectAvatarCommand = new DelegateCommand<AvatarViewModel>(avatar =>
            {
                SelectedAvatar = AvatarsList.Where(a => a.Id == avatar.Id).FirstOrDefault();
                foreach (var item in AvatarsList)
                {
                    // This loop runs even when the setter returned early for an unchanged
                    // selection. Tapping the current avatar again therefore still reapplies the
                    // highlight colors.
                    if (item.Id != avatar.Id)
                    {
                        item.FrameBackground = Xamarin.Forms.Color.Transparent;
                        item.AvatarFrameShadow = false;
                    }
                    else
                    {
                        item.FrameBackground = Xamarin.Forms.Color.Gray;
                        item.AvatarFrameShadow = true;
                    }
                }
            }));

      

        public ObservableCollection<Governorate> GovernoratesList
        {
            get => _governoratesList;
            set
            {
                if (Equals(GovernoratesList, value))
                    return;
                _governoratesList = value;
                RaisePropertyChanged(nameof(GovernoratesList));
            }
        }

        public Governorate SelectedGovernorate
        {
            get
            {
                return _SelectedGovernorate;
            }
            set
            {
                if (Equals(_SelectedGovernorate, value))
                    return;
                _SelectedGovernorate = value;
                OnPropertyChanged(nameof(SelectedGovernorate));
                RaisePropertyChanged(nameof(_SelectedGovernorate));
                // A null governorate leaves the Governorate id unchanged.
                if (value != null)
                {
                    Governorate = value.Id;
                }
            }
        }


        public ObservableCollection<YearsOfBirth> YearsOfBirthList
        {
            get { return _yearsOfBirthList; }
            set
            {
                if (Equals(YearsOfBirthList, value))
                    return;
                _yearsOfBirthList = value;
                RaisePropertyChanged(nameof(YearsOfBirthList));
            }
        }

        public YearsOfBirth SelectedYearsOfBirth
        {
            get { return _SelectedYearsOfBirth; }
            set
            {
                if (Equals(_SelectedYearsOfBirth, value))
                    return;
                _SelectedYearsOfBirth = value;
                RaisePropertyChanged(nameof(SelectedYearsOfBirth));
                // The id of each entry is the calendar year itself (see GetYOBList), so YOB ends
                // up holding a year.
                if (SelectedYearsOfBirth != null)
                {
                    YOB = value.id;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds 101 entries from the current year back to 100 years earlier, newest first, with
        /// id and name both set to that year. For example, in year Y the first entry has id Y and
        /// name "Y", and the last has id Y-100.
        /// </summary>
        public List<YearsOfBirth> GetYOBList()
        {
            var data = new List<YearsOfBirth>();
            for (int i = 0; i <= 100; i++)
            {
                data.Add(new YearsOfBirth
                {
                    id = DateTime.Now.Year - i,
                    name = (DateTime.Now.Year - i).ToString()
                });
            }
            return data;
        }
        #endregion
    }
}
