/*
 * Builds auto-text suggestions for the editor: when the auto-text preference is enabled, it
 * collects stored strings matching any prefix from the editing context, keeps those the context
 * accepts as suggestion items, and returns each with the auto-text priority.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
	using System.Collections.Generic;

	using Garletor.TranslationStudio.Api.Editor;

	internal class AutoTextProvider : IBuiltInAutoSuggestProvider
	{
		private const int MinimumAutoTextContextLength = 4;
		private readonly IAutoText _autoText;
		private readonly IIntellisensePreferenceAutoText _preferences;

		public AutoTextProvider(IIntellisensePreferenceAutoText preferences, IAutoText autoText)
		{
			_preferences = preferences;
			_autoText = autoText;
		}

		/// <summary>
		/// Reads the preference directly on each call, not the Enabled value cached by IAutoText.
		/// </summary>
		public bool IsEnabled => _preferences.Enabled;

		public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
		{
		}

		public List<SuggestionData> GetSuggestionData(EditingContext context)
		{
			var suggestionData = new List<SuggestionData>();

			if (!IsEnabled)
			{
				return suggestionData;
			}

			// A set, so a string matched by several overlapping prefixes becomes only one
			// suggestion.
			var autoTextStrings = new HashSet<string>();
			_autoText.FindAutoTextStringsWithPrefixes(context.GetAllPrefixes(), autoTextStrings);
			
			foreach (var autoTextString in autoTextStrings)
			{
				if (context.IsPhraseASuggestionItem(autoTextString, MinimumAutoTextContextLength))
				{
					suggestionData.Add(new SuggestionData(autoTextString, _autoText.Priority, context) { ImageIndex = 3 });
				}
			}

			return suggestionData;
		}

		public void Dispose()
		{

		}
	}
}
