/*
 * Gathers font settings through write-only setters and builds run properties for a drawing font
 * from them. Clear sets every value to null so the context can be reused.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings.InlineFormatting
{
	internal class SymbolFontContext
	{
		public string FontName { private get; set; }
		public int? FontFamily { private get; set; }
		public FontScheme? FontScheme { private get; set; }
		public int? FontCharSet { private get; set; }

		/// <summary>
		/// Each call returns a new object, so later setters or Clear leave earlier results
		/// unchanged.
		/// </summary>
		public RunProperties GetRunPropertiesForDrawingFont()
		{
			return new RunProperties
			{
				FontName = FontName,
				FontFamily = FontFamily,
				FontScheme = FontScheme,
				FontCharSet = FontCharSet
			};
		}

		public void Clear()
		{
			FontName = null;
			FontFamily = null;
			FontScheme = null;
			FontCharSet = null;
		}
	}
}
