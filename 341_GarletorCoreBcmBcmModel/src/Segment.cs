/*
 * A markup container for one segment, carrying its number, confirmation level, lock state and
 * optional translation origin. Its clone also clones the origin.
 */
using Garletor.Core.Globalization;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A source or target segment; the two segments of a pair have the same segment number.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Segment : MarkupDataContainer
    {
        public Segment()
        {
        }

        public Segment(string segmentNumber)
        {
            SegmentNumber = segmentNumber;
        }

        public override string Type => "segment";

        /// <summary>
        /// A string, not a number; the source and target segments of a pair are matched by this
        /// value.
        /// </summary>
        [JsonProperty("segmentNumber")]
        public string SegmentNumber { get; set; }

        [JsonProperty("confirmationLevel")]
        public ConfirmationLevel ConfirmationLevel { get; set; }

        [JsonProperty("isLocked")]
        public bool IsLocked { get; set; }

        /// <summary>
        /// Left out of the JSON when null.
        /// </summary>
        [JsonProperty("translationOrigin", NullValueHandling = NullValueHandling.Ignore)]
        public TranslationOrigin TranslationOrigin { get; set; }

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitSegment(this);

        public new Segment Clone() => (Segment)CloneItem();

        protected override MarkupData CloneItem()
        {
            var clone = (Segment)base.CloneItem();
            // Replaced by a clone of this segment's origin, so the copy gets its own origin
            // object.
            clone.TranslationOrigin = TranslationOrigin?.Clone();
            return clone;
        }
    }
}
