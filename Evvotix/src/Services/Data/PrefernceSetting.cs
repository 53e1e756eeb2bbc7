/*
 * Keeps the signed-in user's id and role in Xamarin.Essentials Preferences under the keys "UserId"
 * and "UserRole". SetPreferences writes both keys, the getters read them back with defaults, and
 * RemovePreferences deletes both.
 */
using Xamarin.Essentials;
using Evvotix.Services.Interfaces;
using System;
using Evvotix.Models;

namespace Evvotix.Services.Data
{
    public class PrefernceSetting : IPrefernceSetting
    {
        public PrefernceSetting()
        {
        }
        public string GetCurrentUser()
        {
            // Returns an empty string when nothing is saved, including after RemovePreferences.
            return Preferences.Get("UserId", string.Empty);
        }

        public int GetCurrentUserRole()
        {
            try
            {
                return Preferences.Get("UserRole", 0);
            }
            catch (Exception ex)
            {
                // Any exception from the read is swallowed and reported as role 0, the same value
                // as a missing key.
                return 0;
            }
        }
        public void SetPreferences(User user )
        {
            Preferences.Set("UserId", user.UserId);
            Preferences.Set("UserRole", user.UserRole);
        }

        public void RemovePreferences()
        {
            Preferences.Remove("UserId");
            Preferences.Remove("UserRole");
        }
    }
}
