/*
 * Word-pattern recognizer whose Include is always true, so its matches become tokens;
 * MultiOptionsTokenizer adds it last.
 */
namespace Garletor.SpellChecking.Api.Recognizers
{
	public class DefaultWordRecogniser : DefaultWordOptionsTokenizer, IRecognizer
	{
		public DefaultWordRecogniser(bool ignoreUppercaseWords, bool ignoreWordsWithNumbers, bool ignoreSingleCharacters)
			: base(ignoreUppercaseWords, ignoreWordsWithNumbers, ignoreSingleCharacters)
		{ }

		public bool Include { get { return true; } }
	}
}
