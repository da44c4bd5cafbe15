/*
 * Names, font and code range for symbol characters.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	internal static class SymbolConstants
	{
		public const string Symbol = "symbol";

		public const string WordSymbol = "w:sym";

		public const string FontAttr = "font";

		public const string WordFont = "w:font";

		public const string ValueAttr = "value";

		public const string WordChar = "w:char";

		// private use area of unicode collections
		public const int SymbolStartCode = 0xF020;

		/// <summary>
		/// Together with SymbolStartCode, this bounds the range 0xF020 to 0xF0FE, which is 223 code
		/// points if both ends are inclusive.
		/// </summary>
		public const int SymbolEndCode = 0xF0FE;

		public const string WingdingsFont = "Wingdings";
		public const string WriteOnlySymbolKey = "WriteOnlySymbolKey";
	}
}
