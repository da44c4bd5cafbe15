/*
 * Element, attribute and key names for symbol characters, along with a character-code range and a
 * font name.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
	internal static class SymbolConstants
	{
		#region symbol constants
	    public const string Symbol = "symbol";
        public const string WordSymbol = "w:sym";
		public const string FontAttr = "font";
	    public const string WordFont = "w:font";
		public const string ValueAttr = "value";
	    public const string WordChar = "w:char";
		/// <summary>
		/// Lower and upper character codes that bound the symbol range, which spans 0xF0FE - 0xF020
		/// = 222 codes between the two bounds.
		/// </summary>
		public const int SymbolStartCode = 0xF020;
		public const int SymbolEndCode = 0xF0FE;
		public const string WingdingsFont = "Wingdings";
		#endregion

		public const string WriteOnlySymbolKey = "WriteOnlySymbolKey";
	}
}
