/*
 * A context-menu action that replaces a content range in a document's target text with the
 * action's own text, under the SpellingChangeCommand label. A shared, disabled instance stands for
 * the case where there are no suggestions.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.SpellChecker.Actions
{
	internal class SpellingSuggestionContextMenuAction : AbstractDynamicAction
	{
		private static SpellingSuggestionContextMenuAction _noSuggestionsAction;
		private readonly ContentRange _rangeToReplace;
		private readonly ITranslatableDocument _document;

		public static SpellingSuggestionContextMenuAction NoSuggestionsAction
		{
			get
			{
				if (_noSuggestionsAction == null)
				{
					// Built with a null document, a null range and enabled set to false, so it
					// only shows the message text.
					_noSuggestionsAction = new SpellingSuggestionContextMenuAction("TranslationEditor_NoSpellingSuggestionsContextMenuAction",
						StringResources.SpellingSuggestionContextMenuAction_NoSpellingSuggestions,
						null,
						null,
						false);
				}
				return _noSuggestionsAction;
			}
		}

		public SpellingSuggestionContextMenuAction(string id, string text, ITranslatableDocument doc, ContentRange rangeToReplace, bool enabled)
					: base(id, text)
		{
			_document = doc;
			_rangeToReplace = rangeToReplace;
			Enabled = enabled;
		}

		/// <summary>
		/// The overload without a flag creates an enabled action.
		/// </summary>
		public SpellingSuggestionContextMenuAction(string id, string text, ITranslatableDocument doc, ContentRange rangeToReplace)
			 : this(id, text, doc, rangeToReplace, true)
		{

		}

		public override void Execute()
		{
			// The replacement happens only while the range is still valid, and Text, the
			// suggestion shown, becomes the new content.
			if (_rangeToReplace.IsValid)
			{
				_document.ReplaceTargetRangeWithText(_rangeToReplace, Text, StringResources.SpellingChangeCommand);
			}
		}
	}
}
