using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the perfect match task.
    /// </summary>
    public class PerfectMatchTaskSettings : SettingsGroup
    {
        private const string MarkAsPerfectMatchAndLockSetting = "MarkAsPerfectMatchAndLock";
        private const string StrictDuplicateMatchingSetting = "StrictDuplicateMatching";
        private const string IgnoreFormattingSetting = "IgnoreFormatting";

        /// <summary>
        /// Whether matched segments are marked as perfect matches and locked, rather than keeping their original properties.
        /// </summary>
        public Setting<bool> MarkAsPerfectMatchAndLock
        {
            get { return GetSetting<bool>(MarkAsPerfectMatchAndLockSetting); }
        }

        /// <summary>
        /// Whether a source segment found more than once in the previous version is matched only when all its translations agree.
        /// </summary>
        public Setting<bool> StrictDuplicateMatching
        {
            get { return GetSetting<bool>(StrictDuplicateMatchingSetting); }
        }

        /// <summary>
        /// Whether segments that differ only in formatting match.
        /// </summary>
        public Setting<bool> IgnoreFormatting
        {
            get { return GetSetting<bool>(IgnoreFormattingSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case MarkAsPerfectMatchAndLockSetting:
                    return true;
                case StrictDuplicateMatchingSetting:
                    return false;
                case IgnoreFormattingSetting:
                    return false;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
