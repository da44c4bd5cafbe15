/*
 * Describes a context that paragraph units can sit in, with a type id, display name, display code,
 * color, description, two flags and an optional formatting group id, serialized only through the
 * marked properties. Clone goes through CloneItem, and IsEquivalentTo decides whether
 * SkeletonCollection.GetOrAdd reuses an existing context or adds this one with a new id.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Skeleton
{
    /// <summary>
    /// A context paragraph units can be in (a heading, a table cell, an element).
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ContextDefinition : SkeletonItem
    {
        public ContextDefinition()
        {
        }

        public ContextDefinition(int id) : base(id)
        {
        }

        [JsonProperty("typeId")]
        public string TypeId { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("displayCode")]
        public string DisplayCode { get; set; }

        [JsonProperty("displayColor")]
        public string DisplayColor { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("isStructureContext")]
        public bool IsStructureContext { get; set; }

        [JsonProperty("isTmContext")]
        public bool IsTmContext { get; set; }

        /// <summary>
        /// Left out of the JSON when null, so a context without a formatting group writes no such
        /// key; reading JSON without the key leaves it null.
        /// </summary>
        [JsonProperty("formattingGroupId", NullValueHandling = NullValueHandling.Ignore)]
        public int? FormattingGroupId { get; set; }

        public ContextDefinition Clone() => (ContextDefinition)CloneItem();

        public override bool IsEquivalentTo(SkeletonItem other)
        {
            // Compares all stored fields and the metadata but not the id; a null and a set
            // formatting group id differ, so two contexts that disagree only there stay separate
            // entries.
            return other is ContextDefinition definition && definition.TypeId == TypeId && definition.DisplayName == DisplayName
                && definition.DisplayCode == DisplayCode && definition.DisplayColor == DisplayColor && definition.Description == Description
                && definition.IsStructureContext == IsStructureContext && definition.IsTmContext == IsTmContext
                && definition.FormattingGroupId == FormattingGroupId && MetadataEquals(definition);
        }
    }
}
