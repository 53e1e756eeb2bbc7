/*
 * Chain link that, for a qualifying user, saves preferences, writes settings and makes that user
 * the shared current user, then always lets the chain continue. A user qualifies when the role is
 * not yet known, when a confirmed email or mobile number is present, or when a Facebook, Google or
 * Office id is set.
 */
using Prism.Navigation;
using Evvotix.Models;
using Evvotix.Services.Data;
using Evvotix.Services.Interfaces;
using Evvotix.ViewModels.Design.ChainOfResponsibilty;
using System.Collections.Generic;

namespace Evvotix.ViewModels.Design.ChainOfResponsibilty
{
    public class SettingForLoggedUserHandler : Handler
    {
        private IPrefernceSetting _prefernceSetting;
        private ISettingsService _settingsService;
        public string CurrentPage { get; set; } = "userHome";

        public SettingForLoggedUserHandler(Handler handler, ISettingsService settingsService,
            IPrefernceSetting prefernceSetting) : base(handler)
        {
            _prefernceSetting = prefernceSetting;
            _settingsService = settingsService;
        }
        public override bool doHandle(User model, List<string> pages, NavigationParameters prams)
        {
            var result = false;
            // The three checks are independent ifs, so a user who matches several of them has the
            // save steps run once per match. For example, a social user with a confirmed email
            // runs them twice.
            if (model.UserRole == UserRole.Dont_Know_Yet)
            {

                _prefernceSetting.SetPreferences(model);
                _settingsService.InsertOrUpdateUserSetting(model);
                ViewModelBase._currentUser = model;
            }

            // && binds tighter than ||, so this reads as (confirmed and non-empty email) or
            // (confirmed and non-empty mobile number).
            if ((model.EmailConfirmed && !string.IsNullOrEmpty(model.Email) ||
                    model.MobileNumberConfirmed && !string.IsNullOrEmpty(model.MobileNumber)))
            {
                _prefernceSetting.SetPreferences(model);
                _settingsService.InsertOrUpdateUserSetting(model);
                ViewModelBase._currentUser = model;
            }

            if (!string.IsNullOrEmpty(model.FacebookId) ||
                            !string.IsNullOrEmpty(model.GoogleId) ||
                            !string.IsNullOrEmpty(model.OfficeId))
            {
                _prefernceSetting.SetPreferences(model);
                _settingsService.InsertOrUpdateUserSetting(model);
                ViewModelBase._currentUser = model;
            }
            return result;
        }
        /// <summary>
        /// Returns CurrentPage, which defaults to "userHome"; doHandle never changes it.
        /// </summary>
        public string getPages()
        {
            return CurrentPage;
        }
    }
}
