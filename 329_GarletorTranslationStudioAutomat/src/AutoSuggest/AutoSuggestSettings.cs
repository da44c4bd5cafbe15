using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal.Helpers;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.AutoSuggest
{
    /// <summary>
    /// Settings of an auto suggest provider
    /// </summary>
    public class AutoSuggestSettings
    {
        /// <summary>
        /// Holds the shared general preferences; the size, sort and case settings read them live on
        /// each access.
        /// </summary>
        private readonly IIntellisensePreferenceGeneral _preference;

        /// <summary>
        /// Input settings
        /// </summary>
        /// <param name="preference"></param>
        public AutoSuggestSettings(IIntellisensePreferenceGeneral preference)
        {
            _preference = preference;
        }

        /// <summary>
        /// Returns if the auto suggest plugin is enabled currently.
        /// </summary>
        public virtual bool Enabled => AutoSuggestItem.Enabled;

        /// <summary>
        /// Returns the current autosuggest plugin priority.
        /// </summary>
        public virtual int Priority => AutoSuggestItem.Priority;

        /// <summary>
        /// Returns the minimum number of characters before autosuggest is shown.
        /// </summary>
        public int MinSuggestionChars => _preference.MinSuggestionChars;

        /// <summary>
        /// Returns the maximum number of suggestions to show in the UI.
        /// </summary>
        public int MaxSuggestions => _preference.MaxSuggestions;

        /// <summary>
        /// Returns whether to only show suggestions not already present somewhere in the target segment.
        /// </summary>
        public bool OnlyShowSuggestionsNotInTarget => _preference.OnlyShowSuggestionsNotInTarget;

        /// <summary>
        /// Returns the current sort order for suggestions.
        /// </summary>
        public SuggestionSortOrder SortOrder => _preference.SortOrder;

        /// <summary>
        /// Returns whether the search should be case sensitive or not.
        /// </summary>
        public bool CaseSensitive => _preference.CaseSensitive;

        /// <summary>
        /// Per-provider item backing Enabled and Priority, as opposed to the shared general
        /// preferences.
        /// </summary>
        internal AutoSuggestItem AutoSuggestItem { get; set; }
    }
}
