/*
 * Pairs a misspelled word with its content range; the word is fixed, the range is settable.
 */
namespace Garletor.TranslationStudio.Editor.SpellChecker
{
	public class SpellingError
	{
		public SpellingError(string word, Garletor.DesktopEditor.EditorApi.ContentRange range)
		{
			Word = word;
			Range = range;
		}

		public string Word {get; private set;}
		public Garletor.DesktopEditor.EditorApi.ContentRange Range { get; set; }
	}
}
