/*
 * Describes one kind of structure tag in a file skeleton by its native content, display text and
 * localizable sub content; StructureTag markup finds it through its definition id. Clone copies
 * the sub content item by item, and IsEquivalentTo compares content, display text, sub content and
 * metadata but not the id.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// Describes structure tags by their native content.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class StructureTagDefinition : SkeletonItem
    {
        public StructureTagDefinition()
        {
        }

        public StructureTagDefinition(int id) : base(id)
        {
        }

        [JsonProperty("tagContent")]
        public string TagContent { get; set; }

        [JsonProperty("displayText")]
        public string DisplayText { get; set; }

        [JsonProperty("subContent")]
        public SubContentCollection SubContent { get; set; } = new SubContentCollection();

        public StructureTagDefinition Clone()
        {
            var clone = (StructureTagDefinition)CloneItem();
            clone.SubContent = SubContent?.Clone();
            return clone;
        }

        public override bool IsEquivalentTo(SkeletonItem other)
        {
            // A null sub content compares equal to an empty one, since AreEqual treats null as
            // empty.
            return other is StructureTagDefinition definition && definition.TagContent == TagContent && definition.DisplayText == DisplayText
                && SubContentCollection.AreEqual(SubContent, definition.SubContent) && MetadataEquals(definition);
        }
    }
}
