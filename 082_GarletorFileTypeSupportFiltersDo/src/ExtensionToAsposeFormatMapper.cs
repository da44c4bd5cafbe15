/*
 * Maps a file extension to an Aspose save format, with Map giving the OOXML target for conversion
 * and MapBack the binary Word target.
 */
using Aspose.Words;

namespace Garletor.FileTypeSupport.Filters.Doc
{
	internal class ExtensionToAsposeFormatMapper
	{
		private const string DocExtension = ".doc";
		private const string DotExtension = ".dot";

		public SaveFormat Map(string extension)
		{
			// Matching is exact and case-sensitive: ".DOT" falls to default, giving Docx here and
			// Doc in MapBack.
			switch (extension)
			{
				case DocExtension:
					return SaveFormat.Docx;
				case DotExtension:
					return SaveFormat.Dotx;
				default:
					return SaveFormat.Docx;
			}
		}

		public SaveFormat MapBack(string extension)
		{
			switch (extension)
			{
				case DocExtension:
					return SaveFormat.Doc;
				case DotExtension:
					return SaveFormat.Dot;
				default:
					return SaveFormat.Doc;
			}
		}
	}
}
