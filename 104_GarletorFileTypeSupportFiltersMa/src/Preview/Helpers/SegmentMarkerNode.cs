/*
 * An HtmlAgilityPack element that marks the start or end of a segment. It is always named "sig",
 * carries the segment id in a "name" attribute, and records which end it marks.
 */
using System;
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview.Helpers
{
    [System.Diagnostics.DebuggerDisplay("DummyNode(SegmentId={SegmentId},Type={Type})")]
    internal class SegmentMarkerNode : HtmlNode
    {
        public string SegmentId { get; }
        public Types Type { get; }

        public enum Types
        {
            SegmentStart,
            SegmentEnd
        }

        public SegmentMarkerNode(HtmlDocument ownerdocument, string segmentId, bool isEnd)
            : base(HtmlNodeType.Element, ownerdocument, -1)
        {
            SegmentId = segmentId;
            Type = isEnd ? Types.SegmentEnd : Types.SegmentStart;
            Name = "sig";
            Attributes.Add("name", segmentId);
        }
    }
}
