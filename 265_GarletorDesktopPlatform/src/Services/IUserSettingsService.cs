using System;
using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// The user's settings and the user profiles they come from.
    /// </summary>
    public interface IUserSettingsService : IService
    {
        /// <summary>
        /// The settings of the current user: the base settings with the current profile's values over them.
        /// </summary>
        ISettingsBundle UserSettings { get; }

        /// <summary>
        /// The application's own settings, which every profile starts from.
        /// </summary>
        ISettingsBundle BaseSettings { get; }

        IUserProfile CurrentUserProfile { get; }

        event EventHandler CurrentUserProfileChanged;

        IList<IUserProfile> UserProfiles { get; }

        UserProfileCollection BuiltinUserProfiles { get; }

        UserProfileCollection CustomUserProfiles { get; }

        /// <summary>
        /// Replaces the custom profiles and makes <paramref name="currentUserProfile"/> the current one.
        /// </summary>
        void UpdateUserProfiles(IEnumerable<IUserProfile> userProfiles, IUserProfile currentUserProfile);

        /// <summary>
        /// Writes the user's settings as a profile file.
        /// </summary>
        void ExportUserSettings(string profileName, string profileDescription, string filePath);

        /// <summary>
        /// Raised before the user's settings are written to disk.
        /// </summary>
        event EventHandler FlushingUserSettings;

        void FlushUserSettings();

        void SaveBaseAndUserSettings();

        /// <summary>
        /// True when the user has switched the manager view on.
        /// </summary>
        bool IsManagerViewEnabled { get; set; }
    }
}
