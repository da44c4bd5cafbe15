/*
 * Builds the command-bar action that marks a misspelled word to be ignored everywhere. It stores
 * the word and the document when it is created. Execute wraps them in an IgnoreAllCommand and adds
 * it to the document's undo buffer, so the change can be undone.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.SpellChecker.Actions
{
	class IgnoreAllAction : AbstractDynamicAction
	{
		private readonly string _wordToIgnore;
		private readonly Garletor.TranslationStudio.Api.Editor.ITranslatableDocument _translatableDoc;



		public IgnoreAllAction (string wordToIgnore, 
			Garletor.TranslationStudio.Api.Editor.ITranslatableDocument translatableDoc) :
			base("TranslationEditor_SpellingIgnoreAllAction", StringResources.SpellingIgnoreAllAction)
		{
			//	Copy the misspelled word to embed in command when executed
			_wordToIgnore = wordToIgnore;
			_translatableDoc = translatableDoc;

			// Enabled is evaluated only here. Short-circuiting skips SpellChecker when the spell
			// checker is unavailable.
			Enabled = _translatableDoc.IsSpellCheckerAvailable && _translatableDoc.SpellChecker.CanAddIgnoreAllWord;
		}

		public override void Execute()
		{
			Garletor.TranslationStudio.Editor.SpellChecker.Commands.IgnoreAllCommand cmd =
				new Garletor.TranslationStudio.Editor.SpellChecker.Commands.IgnoreAllCommand (_translatableDoc, _wordToIgnore);
			((Garletor.TranslationStudio.Api.Common.IEditableWithUndoBuffer)_translatableDoc).AddCommand (cmd);
		}
	}
}
