namespace Garletor.TranslationStudio.Editor.SpellChecker.Commands
{
	/// <summary>
	/// Adds a word to the spell checker's ignore-all list as an edit of the document, so undo takes it off the
	/// list again.
	/// </summary>
	class IgnoreAllCommand : Garletor.DesktopEditor.EditorApi.ICollectiveUndoCommand
	{
		private readonly Garletor.TranslationStudio.Api.Editor.ITranslatableDocument _translatableDoc;
		private readonly string _wordToIgnore;
		private bool _successfullyDone;

		public IgnoreAllCommand(Garletor.TranslationStudio.Api.Editor.ITranslatableDocument translatableDoc, string wordToIgnore)
		{
			_translatableDoc = translatableDoc;
			_wordToIgnore = wordToIgnore;
		}

		public void Do()
		{
			if (_translatableDoc.IsSpellCheckerAvailable && _translatableDoc.SpellChecker.CanAddIgnoreAllWord)
			{
				_successfullyDone = _translatableDoc.SpellChecker.AddIgnoreAllWord(_wordToIgnore);
			}
		}

		public void Undo()
		{
			if (_successfullyDone)
			{
				if (_translatableDoc.IsSpellCheckerAvailable)
				{
					_translatableDoc.SpellChecker.RemoveIgnoreAllWord(_wordToIgnore);
				}
				_successfullyDone = false;
			}
		}

		public void Redo()
		{
			Do();
		}

		public string Name => StringResources.SpellingIgnoreAllCommand;

		public bool IsSource { get; set; }
	}
}
