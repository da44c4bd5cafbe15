/*
 * Describes one kind of placeholder tag in a file skeleton: its native content, display text,
 * optional text equivalent, segmentation hint, whether it can be hidden, an optional quick insert
 * id and the localizable sub content inside it. Clone gives the copy its own sub content items, so
 * the copy can change them without touching the original. IsEquivalentTo compares all of these
 * plus the metadata, leaving out the id.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// Describes placeholder tags: their native content, display text and text equivalent.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PlaceholderTagDefinition : SkeletonItem
    {
        public PlaceholderTagDefinition()
        {
        }

        public PlaceholderTagDefinition(int id) : base(id)
        {
        }

        [JsonProperty("tagContent")]
        public string TagContent { get; set; }

        [JsonProperty("displayText")]
        public string DisplayText { get; set; }

        /// <summary>
        /// Left out of the JSON when null, as QuickInsertId below is too.
        /// </summary>
        [JsonProperty("textEquivalent", NullValueHandling = NullValueHandling.Ignore)]
        public string TextEquivalent { get; set; }

        [JsonProperty("segmentationHint")]
        public SegmentationHint SegmentationHint { get; set; }

        [JsonProperty("canHide")]
        public bool CanHide { get; set; }

        [JsonProperty("quickInsertId", NullValueHandling = NullValueHandling.Ignore)]
        public string QuickInsertId { get; set; }

        [JsonProperty("subContent")]
        public SubContentCollection SubContent { get; set; } = new SubContentCollection();

        public PlaceholderTagDefinition Clone()
        {
            var clone = (PlaceholderTagDefinition)CloneItem();
            // A new collection of cloned items replaces the one shared after CloneItem; a null sub
            // content stays null in the copy.
            clone.SubContent = SubContent?.Clone();
            return clone;
        }

        public override bool IsEquivalentTo(SkeletonItem other)
        {
            // Sub content is compared item by item in order, and a null collection matches an
            // empty one.
            return other is PlaceholderTagDefinition definition
                && definition.TagContent == TagContent && definition.DisplayText == DisplayText
                && definition.TextEquivalent == TextEquivalent && definition.SegmentationHint == SegmentationHint
                && definition.CanHide == CanHide && definition.QuickInsertId == QuickInsertId
                && SubContentCollection.AreEqual(SubContent, definition.SubContent) && MetadataEquals(definition);
        }
    }
}
