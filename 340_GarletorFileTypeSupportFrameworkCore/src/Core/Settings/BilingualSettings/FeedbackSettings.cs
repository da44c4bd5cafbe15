using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.BilingualSettings
{
    /// <summary>
    /// The settings of reviewers' feedback on a bilingual file.
    /// </summary>
    public class FeedbackSettings : SettingsGroup
    {
        /// <summary>
        /// Whether a report of the feedback is made (by default it is).
        /// </summary>
        public Setting<bool> CreateReport => GetSetting<bool>(nameof(CreateReport), true);
    }
}
