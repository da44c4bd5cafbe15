/*
 * Declares the general auto-suggest settings, each paired with a read-only default of the same
 * type.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents the general intellisense preferences.
	/// </summary>
	public interface IIntellisensePreferenceGeneral
	{
		bool EnableAutoSuggest { get; set; }

		int MinSuggestionChars { get; set; }

		int MaxSuggestions { get; set; }

		bool OnlyShowSuggestionsNotInTarget { get; set; }

		SuggestionSortOrder SortOrder { get; set; }

		bool CaseSensitive { get; set; }

		/// <summary>
		/// The six read-only members from here on give one default for each setting above, in the
		/// same order.
		/// </summary>
		bool EnableAutoSuggestDefault { get; }

		int MinSuggestionCharsDefault { get; }

		int MaxSuggestionsDefault { get; }

		bool OnlyShowSuggestionsNotInTargetDefault { get; }

		SuggestionSortOrder SortOrderDefault { get; }

		bool CaseSensitiveDefault { get; }
	}
}
