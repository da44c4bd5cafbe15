using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges
{
    /// <summary>
    /// The user's track changes settings group ("TrackChangesSettings"), which the track changes settings page and
    /// actions keep their values in.
    /// </summary>
    public class TrackChangesSettings : SettingsGroup, ITrackChangesSettings
    {
        /// <summary>
        /// Whether changes are tracked in a document opened for review (off unless the user turns it on on the track
        /// changes settings page); the track changes action reads it through the group as this setting.
        /// </summary>
        public const string ReviewModeSetting = "ReviewMode";

        protected override object GetDefaultValue(string settingId)
        {
            return settingId == ReviewModeSetting ? false : base.GetDefaultValue(settingId);
        }
    }
}
