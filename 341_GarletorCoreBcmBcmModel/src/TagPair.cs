using System.Linq;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A start and end tag with the content between them; the tags are described by a definition in the file skeleton.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TagPair : MarkupDataContainer
    {
        public TagPair()
        {
        }

        public TagPair(int tagPairDefinitionId)
        {
            TagPairDefinitionId = tagPairDefinitionId;
        }

        public TagPair(string id, int tagPairDefinitionId)
        {
            Id = id;
            TagPairDefinitionId = tagPairDefinitionId;
        }

        public override string Type => "tagPair";

        [JsonProperty("tagPairDefinitionId")]
        public int TagPairDefinitionId { get; set; }

        /// <summary>
        /// The number that pairs the tag with its counterpart in the other paragraph.
        /// </summary>
        [JsonProperty("tagNumber")]
        public string TagNumber { get; set; }

        /// <summary>
        /// The definition in the skeleton of the file, or null when the tag pair is not in a file.
        /// </summary>
        public TagPairDefinition Definition => Skeleton?.TagPairDefinitions.FirstOrDefault(d => d.Id == TagPairDefinitionId);

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitTagPair(this);

        public new TagPair Clone() => (TagPair)CloneItem();
    }
}
