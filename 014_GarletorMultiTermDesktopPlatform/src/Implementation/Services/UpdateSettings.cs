/*
 * Gathers update options from four places: a machine-wide registry policy, the user's update
 * settings group, a command-line flag, and file paths beside the application and in the local app
 * data folder. Each property reads its source again on every access.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services.Updater;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.Versioning;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    /// <summary>
    /// Where the update settings come from: group policy, the user's settings, the command line, and
    /// the files of the update client beside the application.
    /// </summary>
    internal class UpdateSettings : IUpdateSettings
    {
        private const string PolicyKey = @"SOFTWARE\Policies\Garletor\MultiTerm";
        private const string PolicyValue = "CheckForUpdates";
        private const string UpdateClientFileName = "UpdateClient.exe";
        private const string FilteredUpdateFileName = "FilteredUpdate.xml";

        /// <summary>
        /// The administrator's choice; null where no policy is set.
        /// </summary>
        public bool? CheckForUpdateGroupPolicy
        {
            get
            {
                // When the policy key is missing, key is null, so the value is null too; a using
                // over a null reference disposes nothing.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PolicyKey))
                {
                    object value = key?.GetValue(PolicyValue);
                    // Only an int value counts, with 0 giving false and any other number true. A
                    // missing value, or one of another type, gives null.
                    return value is int number ? number != 0 : null;
                }
            }
        }

        public bool CheckForUpdateUserSetting
        {
            get { return SettingsGroup.AutomaticCheckForUpdate; }
            set { SettingsGroup.AutomaticCheckForUpdate = value; }
        }

        public bool AutomaticallyDownloadUpdate
        {
            get { return SettingsGroup.AutomaticallyDownloadUpdate; }
            set { SettingsGroup.AutomaticallyDownloadUpdate = value; }
        }

        public bool NoAutoUpdate
        {
            get { return NoAutoUpdateCommandLineProcessor.NoAutoUpdateParameter; }
        }

        public string UpdateClientFilePath
        {
            // The client is looked for in the application's base directory, so a base of C:\App\
            // gives C:\App\UpdateClient.exe.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpdateClientFileName); }
        }

        public string FilteredUpdateFilePath
        {
            get { return Path.Combine(VersionedPaths.LocalUserAppDataPath, FilteredUpdateFileName); }
        }

        private static UpdateUserSettingsGroup SettingsGroup
        {
            // The group is fetched again on each access rather than held in a field.
            get { return GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<UpdateUserSettingsGroup>(); }
        }
    }
}
