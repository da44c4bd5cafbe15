using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Settings of a project that comes from a translation management system: where the system
    /// is reached.
    /// </summary>
    public class TranslationManagementSystemInfoSettings : SettingsGroup
    {
        /// <summary>
        /// The address of the translation management system, as shown to the user.
        /// </summary>
        public Setting<string> FormattedUri
        {
            get { return GetSetting<string>("FormattedUri"); }
        }
    }
}
