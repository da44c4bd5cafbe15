using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest.Preferences
{
    /// <summary>
    /// Whether the translations of the active segment's fragment matches are suggested as the user types, and their
    /// priority.
    /// </summary>
    public interface ISubsegmentAutoSuggestPreferences : IIntellisensePreference
    {
    }
}
