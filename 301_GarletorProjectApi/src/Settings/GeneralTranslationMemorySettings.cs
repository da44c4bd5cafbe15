using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// General settings of the translation memories.
    /// </summary>
    public class GeneralTranslationMemorySettings : SettingsGroup
    {
        private const string FileBasedTmUserNameSetting = "FileBasedTmUserName";

        /// <summary>
        /// The user name written to the units the user adds to file-based translation memories; the user's Windows id until the user changes it.
        /// </summary>
        public Setting<string> FileBasedTmUserName
        {
            get { return GetSetting<string>(FileBasedTmUserNameSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case FileBasedTmUserNameSetting:
                    return UserHelper.WindowsUserId;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
