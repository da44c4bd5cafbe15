/*
 * Holds the cross-reference format currently being built, as one settable property shared by every
 * holder of this context.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
	internal class CrossReferenceFormatParserContext
	{
		//  Auto properties -----------------------------------------------------

		public CrossReferenceFormat FormatInProgress { get; set; }
	}
}
