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
    }
}
