/*
 * Carries the profile fields of a sign-up through a social account: name, email, provider ids,
 * study year, role and policy consent, with data-annotation rules that ValidatableBase can check.
 * The constructor routes every argument through its property setter. Omitted arguments leave name
 * and email null, both provider ids empty, study year and role 0, and consent false.
 */
using Prism.Mvvm;
using Evvotix.Validator;
using System.ComponentModel.DataAnnotations;

namespace Evvotix.ViewModels
{
    public class SocialMediaViewModel : ValidatableBase
    {
        public SocialMediaViewModel(string fullName = null, string email = null, int studyinYear = 0, int userRole = 0, bool policy = false, string googleId = "", string facebookId = "")
        {
            FullName = fullName;
            Email = email;
            GoogleId = googleId;
            FacebookId = facebookId;
            StudingYear = studyinYear;
            UserRole = userRole;
            AcceptPolicy = policy;
        }

        private string _fullName;
        [Required(ErrorMessage = "من فضلك قم بإدخال الاسم")]
        public string FullName
        {
            get => _fullName;
            set
            {
                if (string.Equals(_fullName, value, System.StringComparison.Ordinal))
                    return;
                SetProperty(ref _fullName, value);
            }
        }


        private string _email;
        private const string EmailPattern = @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$";

        /// <summary>
        /// RegularExpression treats null or empty as valid, so Required is what rejects a missing
        /// email.
        /// </summary>
        [Required(ErrorMessage = "من فضلك قم بإدخال البريد الإلكتروني")]
        [RegularExpression(EmailPattern, ErrorMessage = "من فضلك قم بإدخال بريد إلكتروني صحيح")]
        public string Email
        {
            get => _email;
            set
            {
                if (string.Equals(_email, value, System.StringComparison.Ordinal))
                    return;
                SetProperty(ref _email, value);
            }
        }
        private string _googleId = string.Empty;
        public string GoogleId
        {
            get => _googleId;
            set
            {
                if (string.Equals(_googleId, value, System.StringComparison.Ordinal))
                    return;
                SetProperty(ref _googleId, value);
            }
        }

        private string _facebookId = string.Empty;
        public string FacebookId
        {
            get => _facebookId;
            set
            {
                if (string.Equals(_facebookId, value, System.StringComparison.Ordinal))
                    return;
                SetProperty(ref _facebookId, value);
            }
        }

        private int _studingYear;
        /// <summary>
        /// The default 0 lies outside 1 to 10, so validation fails until a year is chosen.
        /// </summary>
        [Range(1, 10, ErrorMessage = "من فضلك قم باختيار سنة دراسية")]
        public int StudingYear
        {
            get => _studingYear;
            set
            {
                if (_studingYear == value)
                    return;
                SetProperty(ref _studingYear, value);
            }
        }

        private int _userRole;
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

        private bool _acceptPolicy;
        /// <summary>
        /// The bool is turned into text and must match the whole pattern, so true ("True") passes
        /// and false ("False") fails.
        /// </summary>
        [RegularExpression("True", ErrorMessage = "يجب الموافقة أولاً على شروط الاستخدام")]
        public bool AcceptPolicy
        {
            get => _acceptPolicy;
            set
            {
                if (_acceptPolicy == value)
                    return;
                SetProperty(ref _acceptPolicy, value);
            }
        }

    }
}
