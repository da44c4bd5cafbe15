/*
 * Holds the font that leaf tags are written into; Reset clears it to null.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font
{
	internal class FontParsingContext
	{
		public MifObjectModel.Font.Font CurrentFont { get; set; }

		public void Reset()
		{
			CurrentFont = null;
		}
	}
}
