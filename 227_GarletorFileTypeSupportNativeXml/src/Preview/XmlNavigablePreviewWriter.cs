/*
 * Wraps each segment of the XML preview in marker text so the preview can be navigated. The
 * paragraph unit id saved at ParagraphUnitStart is joined with each segment id to build the
 * markers' ids. The markers go into the inherited TextFlow buffer and reach the output with the
 * surrounding text when the base class flushes it.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
    internal class XmlNavigablePreviewWriter : XmlWriter
    {
        private string _paragraphUnitId = string.Empty;

        public override void ParagraphUnitStart(IParagraphUnitProperties properties)
        {
            this._paragraphUnitId = properties.ParagraphUnitId.Id;
            base.ParagraphUnitStart(properties);
        }

        public override void ParagraphUnitEnd()
        {
            base.ParagraphUnitEnd();
        }

        public override void SegmentStart(ISegmentPairProperties properties)
        {
            string spanOpen = "GARLETOR_SPAN_START_TAG_OPEN{ id='garletor_span_{pusegid}' name=\"garletor_jump_{pusegid}\" garletor_OriginalBGColor='' garletor_OriginalBGColorSet='' onclick=\"window.external.SelectSegment('{pusegid}')\" onMouseOver=\"garletor_setStyle('garletor_span_{pusegid}')\" onMouseOut=\"garletor_getStyle('garletor_span_{pusegid}')\" GARLETOR_SPAN_START_TAG_CLOSE}";
            // For paragraph unit "p1" and segment "3" the id is "p1_3", and Replace puts it in
            // place of every "{pusegid}" in the marker.
            string docSegId = _paragraphUnitId + "_" + properties.Id.Id;
            spanOpen = spanOpen.Replace("{pusegid}", docSegId);
            TextFlow.Append(spanOpen);
        }

        public override void SegmentEnd()
        {
            string spanClose = "GARLETOR_SPAN_END_MARKER";
            TextFlow.Append(spanClose);
        }
    }
}
