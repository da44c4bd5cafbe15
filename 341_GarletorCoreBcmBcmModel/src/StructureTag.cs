/*
 * Markup for native structure between paragraphs that stores only the id of its
 * StructureTagDefinition and a tag number. Definition looks that id up in the
 * StructureTagDefinitions of Skeleton, and AcceptVisitor hands the tag to the visitor's
 * VisitStructure.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Native markup between paragraphs, described by a definition in the file skeleton.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class StructureTag : MarkupData
    {
        public StructureTag()
        {
        }

        public StructureTag(int structureTagDefinitionId)
        {
            StructureTagDefinitionId = structureTagDefinitionId;
        }

        public override string Type => "structure";

        [JsonProperty("structureTagDefinitionId")]
        public int StructureTagDefinitionId { get; set; }

        [JsonProperty("tagNumber")]
        public string TagNumber { get; set; }

        /// <summary>
        /// Null when there is no skeleton or no definition has the id; when several share the id,
        /// the first one wins.
        /// </summary>
        public StructureTagDefinition Definition => Skeleton?.StructureTagDefinitions.FirstOrDefault(d => d.Id == StructureTagDefinitionId);

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitStructure(this);

        public new StructureTag Clone() => (StructureTag)CloneItem();
    }
}
