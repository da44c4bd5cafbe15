using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	internal partial class ExtractScriptItemsService
	{
		/// <summary>
		/// Quotation marks as English text uses them (straight and curly, single and double); text
		/// holding one is kept left-to-right.
		/// </summary>
		private const string EnglishQuotes = "\"'\u2018\u2019\u201C\u201D";

		/// <summary>
		/// Characters that keep their left-to-right order in right-to-left text: symbols (math,
		/// currency, modifier and other symbols) and the signs used with numbers and addresses.
		/// </summary>
		private const string SpecialSymbols = "#%&@*/\\|_";

		private static bool HasEnglishQuote(string text)
		{
			return !string.IsNullOrEmpty(text) && text.Any(character => EnglishQuotes.IndexOf(character) >= 0);
		}

		private static bool HasSpecialSymbols(string text)
		{
			return !string.IsNullOrEmpty(text) && text.Any(character => char.IsSymbol(character) || SpecialSymbols.IndexOf(character) >= 0);
		}
	}
}
