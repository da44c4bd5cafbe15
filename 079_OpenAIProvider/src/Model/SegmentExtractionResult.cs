/*
 * Bundles a segment with its plain text, its XML form, and flags telling whether it carries XML or
 * locked tags.
 */
using MideLix.BcmLite;

namespace OpenAI.Provider.Model
{
    public class SegmentExtractionResult
    {
        public Segment Segment { get; set; }
        public string Text { get; set; }
        public string Xml { get; set; }
        public bool HasXmlTags { get; set; }
        public bool HasLockedTags { get; set; }
    }
}
