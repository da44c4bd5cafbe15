namespace Garletor.MultiTerm.Core.Settings
{
    using Garletor.Core.Settings;
    using System.IO;
    using System;
    
    /// <summary>
    /// Specifies  the connection settings
    /// </summary>
    public class ConnectionSettings
    {
        private const string RegSettingName = "MultiTerm\\Connection";
        private const string NameSegment = "LocalUser";

        private string _LocalUserName;
        /// <summary>
        /// Stores the user name
        /// </summary>
        public string LocalUserName
        {
            get
            {
                return _LocalUserName;
            }
            set
            {
                _LocalUserName = value;
            }
        }

        public static void SetConnectionSettings(ConnectionSettings settings)
        {
            // Use the standard method
            var s = new SettingsIO(SettingScope.CurrentUser);
            SetConnectionSettings(settings, s);
        }

        /// <summary>
        /// Shared by the public overload and GetConnectionSettings so both write through the same
        /// SettingsIO instance.
        /// </summary>
        private static void SetConnectionSettings(ConnectionSettings settings, SettingsIO xmlIO)
        {
            xmlIO.PutSetting(RegSettingName, NameSegment, settings.LocalUserName);
        }

        public static ConnectionSettings GetConnectionSettings()
        {
            ConnectionSettings settings = new ConnectionSettings();
            var s = new SettingsIO(SettingScope.CurrentUser);
            // The signed-in account name is the default when nothing is stored under this key.
            settings.LocalUserName = s.GetSetting(RegSettingName, NameSegment, Environment.UserName);

            // when switching between users on the same machine, the registry settings previously stored for the previous user 
            // will still be stored, so this is a check to see if the user name is empty
            // if so set it to the current logged in user
            if (settings.LocalUserName.Length == 0)
            {
                settings.LocalUserName = System.Environment.UserName;
                // Writing the account name back means later reads find a non-empty value and skip
                // this branch.
                SetConnectionSettings(settings, s);
            }
            return settings;
        }
    }
}
