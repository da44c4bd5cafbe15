namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
	/// <summary>
	/// The attributes of a cf tag's start tag, as <see cref="FontMappingService"/> writes them for a font, and the
	/// values of its case attribute (a font's FCase values).
	/// </summary>
	internal static class CfAttributes
	{
		public const string Bold = "bold";
		public const string Italic = "italic";
		public const string Underline = "underline";
		public const string Subscript = "subscript";
		public const string Superscript = "superscript";
		public const string Case = "case";
		public const string CaseSmallCaps = "FSmallCaps";
		public const string CaseAsTyped = "FAsTyped";
	}
}
