/*
 * Carries the cross-reference under construction, so that the routes handling one XRef collection
 * all add to the same object.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.CrossReference
{
	internal class CrossReferenceParserContext
	{
		//  Auto properties -----------------------------------------------------

		public MifObjectModel.LineContents.CrossReference CrossReference { get; set; }
	}
}
