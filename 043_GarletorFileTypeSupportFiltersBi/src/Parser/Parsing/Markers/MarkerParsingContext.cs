/*
 * Shared holder for the marker being parsed, set at a Marker start tag and cleared at its end.
 */
#region Using Directives
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Markers
{
	internal class MarkerParsingContext
	{
		public Marker MarkerInProgress { get; set; }
	}
}
