/*
 * Holds nullable font attributes for one text portion, with emptiness and equality checks that use
 * the same four attributes.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting
{
	internal class TextPortionFontInfo
	{
		public string? FamilyName { get; set; }
		public int? FontType { get; set; }
		public string? PostScriptName { get; set; }
		public int? Script { get; set; }
		public Aspose.PSD.FontStyle? Style { get; set; }
		public bool? Synthetic { get; set; }
		public bool? Bold { get; set; }
		public bool? Italic { get; set; }

		/// <summary>
		/// FontType, Script, Style and Synthetic are ignored here and in PortionFontsAreEqual, so
		/// fonts that differ only in those count as equal.
		/// </summary>
		public bool IsEmpty => FamilyName is null && PostScriptName is null && Bold is null && Italic is null;

		public bool PortionFontsAreEqual(TextPortionFontInfo textPortionFontInfo)
		{
			return textPortionFontInfo.FamilyName == FamilyName
					&& textPortionFontInfo.PostScriptName == PostScriptName
					&& textPortionFontInfo.Bold == Bold
					&& textPortionFontInfo.Italic == Italic;
		}
	}
}
