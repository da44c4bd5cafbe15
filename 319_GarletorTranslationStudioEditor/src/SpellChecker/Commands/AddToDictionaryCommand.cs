namespace Garletor.TranslationStudio.Editor.SpellChecker.Commands
{
	/// <summary>
	/// Undoable command that adds a word to the document's spell checker dictionary.
	/// </summary>
	class AddToDictionaryCommand : Garletor.DesktopEditor.EditorApi.ICollectiveUndoCommand
	{
		private readonly Garletor.TranslationStudio.Api.Editor.ITranslatableDocument _translatableDoc;
		private readonly string _wordToAdd;
		/// <summary>
		/// Set only when AddWord reports success, so Undo removes the word only if this command
		/// added it.
		/// </summary>
		private bool _successfullyDone;

		/// <summary>
		/// Constructor for the Add To Dictionary Command
		/// </summary>
		/// <param name="translatableDoc">The document whose spell checker receives the word</param>
		/// <param name="wordToAdd">The misspelled word to add to the dictionary</param>
		public AddToDictionaryCommand(Garletor.TranslationStudio.Api.Editor.ITranslatableDocument translatableDoc, string wordToAdd)
		{
			_translatableDoc = translatableDoc;
			_wordToAdd = wordToAdd;
			_successfullyDone = false;
		}

		public void Do()
		{
			// Without an available checker that can take words, Do does nothing and Undo later
			// does nothing too.
			if (_translatableDoc.IsSpellCheckerAvailable &&
				_translatableDoc.SpellChecker.CanAddWord)
			{
				_successfullyDone = _translatableDoc.SpellChecker.AddWord(_wordToAdd);
			}
		}

		#region Implementation of ICollectiveUndoCommand

		/// <summary>
		/// Undo the addition of the misspelled word to the dictionary
		/// </summary>
		public void Undo()
		{
			if (_successfullyDone)
			{
				// The flag is cleared even when the checker is gone, so a later Undo will not try
				// to remove the word again.
				if (_translatableDoc.IsSpellCheckerAvailable)
				{
					_translatableDoc.SpellChecker.RemoveWord(_wordToAdd);
				}
				_successfullyDone = false;
			}
		}

		/// <summary>
		/// Redoes the addition of the misspelled word to the dictionary
		/// </summary>
		public void Redo()
		{
			// Runs the same checks as Do, so a redo can fail without error if the checker has
			// become unavailable.
			Do();
		}

		/// <summary>
		/// Read only property for the name of the command
		/// </summary>
		public string Name
		{
			get { return StringResources.SpellingAddtoDictionaryCommand; }
		}

		/// <summary>
		/// Set/Get Bool reporting source or target was being edited when the change to the document took place
		/// </summary>
		public bool IsSource 
		{
			get;
			set;
		}

		#endregion
	}
}
