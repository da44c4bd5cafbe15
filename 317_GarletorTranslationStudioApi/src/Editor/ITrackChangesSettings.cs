using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// The settings of the editor's track changes tool (the review mode a document starts in).
    /// </summary>
    public interface ITrackChangesSettings : ISettingsGroup
    {
    }
}
