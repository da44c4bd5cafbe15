/*
 * Builds a user profile from a settings file: the loader reads or creates the settings bundle,
 * logging through this factory's logger, and the result is wrapped with the path, the custom flag
 * and the file wrapper.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Platform.Interfaces.SystemIO;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    public class UserProfileFactory : IUserProfileFactory
    {
        private readonly ILogger<UserProfileFactory> _logger;
        private readonly IUserProfilesLoader _userProfilesLoader;

        public UserProfileFactory(ILogger<UserProfileFactory> logger, IUserProfilesLoader userProfilesLoader)
        {
            _logger = logger;
            _userProfilesLoader = userProfilesLoader;
        }

        /// <summary>
        /// isCustom defaults to true, which UserProfilesViewModel relies on when it imports a file.
        /// </summary>
        public IUserProfile CreateUserProfile(string filePath, ISettingsBundle parentSettings, IFile file, bool isCustom = true)
        {
            var settingsBundle = _userProfilesLoader.LoadSettings(filePath, parentSettings, _logger);
            
            return new UserProfile(filePath, settingsBundle, isCustom, file);
        }
    }
}
