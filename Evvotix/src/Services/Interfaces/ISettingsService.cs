/*
 * Holds app settings in two ways: a free key-value store, and typed properties for the signed-in
 * user, the active kid, term, year and badge counts. Whole-User operations write, read, switch and
 * remove that state.
 */
using Evvotix.Models;

namespace Evvotix.Services.Interfaces
{
	public interface ISettingsService
    {
        #region - Constant Settings -

        void AddItem(string key, string value);
        string GetItem(string key);

        #endregion
        #region - Properties -

        string UserNameSetting { get; set; }
        string UserIdSetting { get; set; }
        string TermIdSetting { get; set; }
        string YearIdSetting { get; set; }
        string TermNameSetting { get; set; }
        string YearNameSetting { get; set; }
        string RoleIdSetting { get; set; }
        string AvatarUrlSetting { get; set; }
        string TokenSetting { get; set; }
        string ActiveUserNameTitleSetting { get; set; }
        string ActiveKidIdSetting { get; set; }
        /// <summary>
        /// Only the notification and invitation counts are ints; every other setting is a string,
        /// ids included.
        /// </summary>
        int NotificationCountSetting { get; set; }
        int InvitationCountSetting { get; set; }

        #endregion

        User GetCurrentUserSetting();
        void SwitchUserAccount(StudentUser user);
        void InsertOrUpdateUserSetting(User user);
        void RemoveUserSetting();
    }
}
