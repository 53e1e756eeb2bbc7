/*
 * Stores and clears the current user's preferences and reads back the user's id and role.
 */
using Evvotix.Models;

namespace Evvotix.Services.Interfaces
{
    public interface IPrefernceSetting
    {
        string GetCurrentUser();
        int GetCurrentUserRole();
        public void SetPreferences(User user);
        public void RemovePreferences();
    }
}
