using Garletor.Core.Globalization;

namespace Garletor.Core.LanguageProcessing
{
	/// <summary>
	/// What the tokenizer makes of a language's text.
	/// </summary>
	public static class AdvancedTokenization
	{
		/// <summary>
		/// Whether the tokenizer breaks the culture's text into words. It breaks words at blanks; dictionary-based
		/// word breaking comes only where ICU tokenization is asked for (see <see cref="Tokenization.Tokenizer.GetTokens"/>),
		/// so otherwise the text of a language written without blanks gives one token a character.
		/// </summary>
		public static bool TokenizesToWords(CultureCode cultureCode)
		{
			return new Language(cultureCode.Name).UseBlankAsWordSeparator;
		}
	}
}
