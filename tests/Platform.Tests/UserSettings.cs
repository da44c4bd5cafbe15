/*
 * Gives tests a user settings service whose user and base bundles are real, created once each and
 * kept only in memory, while the profile members are empty or null. Handlers added to the two
 * events are dropped, so they are never raised. Starting, stopping, exporting, flushing and saving
 * do nothing, which leaves whatever a test writes into the bundles untouched, and IsStarted is
 * always true.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Platform.Tests
{
    /// <summary>
    /// User settings held in memory.
    /// </summary>
    internal class InMemoryUserSettings : IUserSettingsService
    {
        public ISettingsBundle UserSettings { get; } = SettingsUtil.CreateSettingsBundle();

        public ISettingsBundle BaseSettings { get; } = SettingsUtil.CreateSettingsBundle();

        public IUserProfile CurrentUserProfile => null;

        public event EventHandler CurrentUserProfileChanged { add { } remove { } }

        public event EventHandler FlushingUserSettings { add { } remove { } }

        /// <summary>
        /// Each read returns a new empty array.
        /// </summary>
        public IList<IUserProfile> UserProfiles => new IUserProfile[0];

        public UserProfileCollection BuiltinUserProfiles => null;

        public UserProfileCollection CustomUserProfiles => null;

        public bool IsManagerViewEnabled { get; set; }

        public bool IsStarted => true;

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void UpdateUserProfiles(IEnumerable<IUserProfile> userProfiles, IUserProfile currentUserProfile)
        {
        }

        public void ExportUserSettings(string profileName, string profileDescription, string filePath)
        {
        }

        public void FlushUserSettings()
        {
        }

        public void SaveBaseAndUserSettings()
        {
        }
    }
}
