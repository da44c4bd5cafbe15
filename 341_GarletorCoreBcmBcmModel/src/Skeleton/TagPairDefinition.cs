/*
 * Describes one kind of tag pair in a file skeleton: native content and display text of the start
 * and end tags, a formatting group id, whether the tags can be hidden, a segmentation hint, an
 * optional quick insert id and localizable sub content. TagPair markup finds this definition
 * through its definition id. Clone gives the copy its own sub content items, and IsEquivalentTo
 * compares every field and the metadata but not the id, letting GetOrAdd reuse a matching
 * definition.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// Describes the tags of tag pairs: their native content, display text and formatting.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TagPairDefinition : SkeletonItem
    {
        public TagPairDefinition()
        {
        }

        /// <summary>
        /// Sets only the id and the two native tag contents; display texts, formatting group id and
        /// the rest keep their defaults.
        /// </summary>
        public TagPairDefinition(int id, string startTagContent, string endTagContent) : base(id)
        {
            StartTagContent = startTagContent;
            EndTagContent = endTagContent;
        }

        [JsonProperty("startTagContent")]
        public string StartTagContent { get; set; }

        [JsonProperty("endTagContent")]
        public string EndTagContent { get; set; }

        [JsonProperty("startTagDisplayText")]
        public string StartTagDisplayText { get; set; }

        [JsonProperty("endTagDisplayText")]
        public string EndTagDisplayText { get; set; }

        /// <summary>
        /// Not nullable, unlike the one on ContextDefinition, so it is always written to JSON, as 0
        /// when never set.
        /// </summary>
        [JsonProperty("formattingGroupId")]
        public int FormattingGroupId { get; set; }

        [JsonProperty("canHide")]
        public bool CanHide { get; set; }

        [JsonProperty("segmentationHint")]
        public SegmentationHint SegmentationHint { get; set; }

        /// <summary>
        /// Left out of the JSON when null.
        /// </summary>
        [JsonProperty("quickInsertId", NullValueHandling = NullValueHandling.Ignore)]
        public string QuickInsertId { get; set; }

        [JsonProperty("subContent")]
        public SubContentCollection SubContent { get; set; } = new SubContentCollection();

        public TagPairDefinition Clone()
        {
            var clone = (TagPairDefinition)CloneItem();
            // A new collection of cloned items replaces the one shared after CloneItem; a null sub
            // content stays null.
            clone.SubContent = SubContent?.Clone();
            return clone;
        }

        public override bool IsEquivalentTo(SkeletonItem other)
        {
            return other is TagPairDefinition definition
                && definition.StartTagContent == StartTagContent && definition.EndTagContent == EndTagContent
                && definition.StartTagDisplayText == StartTagDisplayText && definition.EndTagDisplayText == EndTagDisplayText
                && definition.FormattingGroupId == FormattingGroupId && definition.CanHide == CanHide
                && definition.SegmentationHint == SegmentationHint && definition.QuickInsertId == QuickInsertId
                && SubContentCollection.AreEqual(SubContent, definition.SubContent) && MetadataEquals(definition);
        }
    }
}
