/*
 * Comment-typed HtmlNode that stands in the parsed tree for one segment start or end annotation,
 * carrying the segment id so pairing code can find it, move it and finally remove it.
 */
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking
{
	[System.Diagnostics.DebuggerDisplay("DummyNode(SegmentId={SegmentId},Type={Type})")]
	public class SegmentMarkerDummyNode : HtmlNode
	{
		public string SegmentId { get; }

		public enum Types
		{
			SegmentStart,
			SegmentEnd
		}
		public Types Type { get; }
		
		public SegmentMarkerDummyNode(HtmlDocument ownerdocument, string segmentId, bool isEnd) : base(HtmlNodeType.Comment, ownerdocument, -1)
		{
			SegmentId = segmentId;
			Type = isEnd ? Types.SegmentEnd : Types.SegmentStart;
		}
	}
}
