using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
    /// <summary>
    /// This is a sample XML writer to support the preview feature.
    /// </summary>
    public class XmlNavigablePreviewWriter: XmlWriter
    {
        private string _paragraphUnitId = string.Empty;

        /// <summary>
        /// Called when the filter starts processing a paragraph unit.
        /// </summary>
        /// <param name="properties">The paragraph unit properties.</param>
        public override void ParagraphUnitStart(IParagraphUnitProperties properties)
        {
            // Stored because segment callbacks carry only the segment id; each segment uses the id
            // of the most recent unit start.
            this._paragraphUnitId = properties.ParagraphUnitId.Id;
        }

        /// <summary>
        /// Called when the filter starts processing a segment pair.
        /// </summary>
        /// <param name="properties">The segment pair properties.</param>
        public override void SegmentStart(ISegmentPairProperties properties)
        {
            // The placeholder markers stand in for the span tag delimiters and are replaced later
            // in the preview pipeline; the click handler passes the combined id back so the editor
            // can select the segment.
            string source = @"GARLETOR_SPAN_START_TAG_OPEN{ id='garletor_span_{pusegid}' style=""white-space: pre-wrap"" name=""garletor_jump_{pusegid}"" garletor_OriginalBGColor='' garletor_OriginalBGColorSet='' onclick=""window.external.SelectSegment('{pusegid}')"" onMouseOver=""garletor_setStyle('garletor_span_{pusegid}')"" onMouseOut=""garletor_getStyle('garletor_span_{pusegid}')"" GARLETOR_SPAN_START_TAG_CLOSE}";
            // Segment ids are only unique within a paragraph unit, so the unit id is prefixed;
            // unit "5" and segment "2" give "5_2".
            string pusegid = this._paragraphUnitId + "_" + properties.Id.Id;
            source = source.Replace("{pusegid}", pusegid);
            this.TextFlow.Append(source);
        }

        /// <summary>
        /// Called when the filter finishes processing a segment pair.
        /// </summary>
        public override void SegmentEnd()
        {
            // Closes the span opened in SegmentStart, so the start and end calls must stay paired.
            this.TextFlow.Append("GARLETOR_SPAN_END_MARKER");
        }
    }
}
