/*
 * Builds the command-bar action that adds a misspelled word to the document's spell-checker
 * dictionary. The constructor captures the word and document. Execute wraps them in an
 * AddToDictionaryCommand and hands it to the document's undo buffer, so the addition can be
 * undone.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.SpellChecker.Actions
{
	class AddToDictionaryAction : AbstractDynamicAction
	{
		private readonly string _wordToAdd;
		private readonly Garletor.TranslationStudio.Api.Editor.ITranslatableDocument _translatableDoc;

		

		public AddToDictionaryAction (string wordToAdd, 
			Garletor.TranslationStudio.Api.Editor.ITranslatableDocument translatableDoc) :
			base("TranslationEditor_SpellingAddToDictionaryAction", StringResources.SpellingAddToDictionaryAction)
		{
			//	Copy the misspelled word to embed in command when executed
			_wordToAdd = wordToAdd;
			_translatableDoc = translatableDoc;

			// Enabled is set once, at construction. The && stops SpellChecker from being read when
			// no spell checker is available.
			Enabled = _translatableDoc.IsSpellCheckerAvailable && _translatableDoc.SpellChecker.CanAddWord;
		}

		public override void Execute()
		{
			Garletor.TranslationStudio.Editor.SpellChecker.Commands.AddToDictionaryCommand cmd =
				new Garletor.TranslationStudio.Editor.SpellChecker.Commands.AddToDictionaryCommand (_translatableDoc, _wordToAdd);
			((Garletor.TranslationStudio.Api.Common.IEditableWithUndoBuffer)_translatableDoc).AddCommand (cmd);
		}
	}
}
