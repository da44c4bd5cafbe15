/*
 * Holds the colour object that leaf tags are currently written into.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.ColorCatalog
{
	internal class ColorParsingContext
	{
		public MifObjectModel.Color CurrentColor { get; set; }
	}
}
