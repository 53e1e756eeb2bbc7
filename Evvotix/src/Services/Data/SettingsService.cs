using Newtonsoft.Json;
using Xamarin.Essentials;
using Evvotix.Models;
using Evvotix.Services.Interfaces;

namespace Evvotix.Services.Data
{
    /// <summary>
    /// The signed-in user's settings, kept in Xamarin.Essentials Preferences. Every property has its
    /// own key (the property's name), and the whole User is kept as JSON under CurrentUserKey.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        private const string CurrentUserKey = "CurrentUserSetting";

        /// <summary>
        /// The role a User gets from GetCurrentUserSetting when nobody is signed in. It matches no
        /// role, so the start-up handlers send the app to the landing page.
        /// </summary>
        public const int NoUserRole = -1;

        public SettingsService()
        {
        }

        #region - Constant Settings -

        public void AddItem(string key, string value)
        {
            Preferences.Set(key, value);
        }

        /// <summary>
        /// Returns string.Empty when the key was never set.
        /// </summary>
        public string GetItem(string key)
        {
            return Preferences.Get(key, string.Empty);
        }

        #endregion

        #region - Properties -

        public string UserNameSetting
        {
            get => Preferences.Get(nameof(UserNameSetting), string.Empty);
            set => Preferences.Set(nameof(UserNameSetting), value);
        }

        public string UserIdSetting
        {
            get => Preferences.Get(nameof(UserIdSetting), string.Empty);
            set => Preferences.Set(nameof(UserIdSetting), value);
        }

        public string TermIdSetting
        {
            get => Preferences.Get(nameof(TermIdSetting), string.Empty);
            set => Preferences.Set(nameof(TermIdSetting), value);
        }

        public string YearIdSetting
        {
            get => Preferences.Get(nameof(YearIdSetting), string.Empty);
            set => Preferences.Set(nameof(YearIdSetting), value);
        }

        public string TermNameSetting
        {
            get => Preferences.Get(nameof(TermNameSetting), string.Empty);
            set => Preferences.Set(nameof(TermNameSetting), value);
        }

        public string YearNameSetting
        {
            get => Preferences.Get(nameof(YearNameSetting), string.Empty);
            set => Preferences.Set(nameof(YearNameSetting), value);
        }

        /// <summary>
        /// The role's number as text ("1" student, "2" parent, "3" teacher, "4" kid); empty when
        /// nobody is signed in.
        /// </summary>
        public string RoleIdSetting
        {
            get => Preferences.Get(nameof(RoleIdSetting), string.Empty);
            set => Preferences.Set(nameof(RoleIdSetting), value);
        }

        public string AvatarUrlSetting
        {
            get => Preferences.Get(nameof(AvatarUrlSetting), string.Empty);
            set => Preferences.Set(nameof(AvatarUrlSetting), value);
        }

        /// <summary>
        /// The device's push token. It belongs to the device, so signing out keeps it.
        /// </summary>
        public string TokenSetting
        {
            get => Preferences.Get(nameof(TokenSetting), string.Empty);
            set => Preferences.Set(nameof(TokenSetting), value);
        }

        public string ActiveUserNameTitleSetting
        {
            get => Preferences.Get(nameof(ActiveUserNameTitleSetting), string.Empty);
            set => Preferences.Set(nameof(ActiveUserNameTitleSetting), value);
        }

        public string ActiveKidIdSetting
        {
            get => Preferences.Get(nameof(ActiveKidIdSetting), string.Empty);
            set => Preferences.Set(nameof(ActiveKidIdSetting), value);
        }

        public int NotificationCountSetting
        {
            get => Preferences.Get(nameof(NotificationCountSetting), 0);
            set => Preferences.Set(nameof(NotificationCountSetting), value);
        }

        public int InvitationCountSetting
        {
            get => Preferences.Get(nameof(InvitationCountSetting), 0);
            set => Preferences.Set(nameof(InvitationCountSetting), value);
        }

        #endregion

        /// <summary>
        /// The stored user. When nobody is signed in this is an empty User (no UserId) whose role
        /// is NoUserRole, never null, because the start-up handlers read its role.
        /// </summary>
        public User GetCurrentUserSetting()
        {
            string json = Preferences.Get(CurrentUserKey, string.Empty);
            User user = null;
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    user = JsonConvert.DeserializeObject<User>(json);
                }
                catch (JsonException)
                {
                    user = null;
                }
            }
            return user ?? new User { UserRole = NoUserRole };
        }

        /// <summary>
        /// Makes the given student the signed-in user, as when a parent switches into a child's
        /// account: the child becomes the current user and the active kid.
        /// </summary>
        public void SwitchUserAccount(StudentUser user)
        {
            if (user == null)
            {
                return;
            }
            InsertOrUpdateUserSetting(new User
            {
                UserId = user.StudentId,
                FullName = user.StudentName,
                StudingYear = user.StudentGrade,
                GradeName = user.StudentGradeName,
                AvatarImage = user.AvatarImage,
                UserRole = user.RoleId,
                Subscribed = user.Subscribed
            });
            ActiveKidIdSetting = user.StudentId;
        }

        /// <summary>
        /// Stores the user and copies its id, role, grade, name and avatar into their own
        /// settings. A student (or kid) is its own active kid.
        /// </summary>
        public void InsertOrUpdateUserSetting(User user)
        {
            if (user == null)
            {
                return;
            }
            Preferences.Set(CurrentUserKey, JsonConvert.SerializeObject(user));

            UserIdSetting = user.UserId;
            RoleIdSetting = user.UserRole.ToString();
            YearIdSetting = user.StudingYear.ToString();
            YearNameSetting = user.GradeName;
            UserNameSetting = user.FullName;
            ActiveUserNameTitleSetting = user.FullName;
            AvatarUrlSetting = user.AvatarImage;

            if (user.UserRole == UserRole.Student || user.UserRole == UserRole.Kid)
            {
                ActiveKidIdSetting = user.UserId;
            }
        }

        /// <summary>
        /// Forgets the signed-in user and everything taken from it. The push token and the chosen
        /// term stay, since they belong to the device.
        /// </summary>
        public void RemoveUserSetting()
        {
            Preferences.Remove(CurrentUserKey);
            Preferences.Remove(nameof(UserNameSetting));
            Preferences.Remove(nameof(UserIdSetting));
            Preferences.Remove(nameof(YearIdSetting));
            Preferences.Remove(nameof(YearNameSetting));
            Preferences.Remove(nameof(RoleIdSetting));
            Preferences.Remove(nameof(AvatarUrlSetting));
            Preferences.Remove(nameof(ActiveUserNameTitleSetting));
            Preferences.Remove(nameof(ActiveKidIdSetting));
            Preferences.Remove(nameof(NotificationCountSetting));
            Preferences.Remove(nameof(InvitationCountSetting));
        }
    }
}
