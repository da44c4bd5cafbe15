/*
 * A markup item for one tag with no content. It stores the number of its definition and looks that
 * definition up, when asked, among the placeholder tag definitions of its skeleton.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// A stand-alone tag described by a definition in the file skeleton.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PlaceholderTag : MarkupData
    {
        public PlaceholderTag()
        {
        }

        public PlaceholderTag(int placeholderTagDefinitionId)
        {
            PlaceholderTagDefinitionId = placeholderTagDefinitionId;
        }

        public PlaceholderTag(string id, int placeholderTagDefinitionId)
        {
            Id = id;
            PlaceholderTagDefinitionId = placeholderTagDefinitionId;
        }

        /// <summary>
        /// MarkupDataConverter maps "placeholderTag" to this class when reading.
        /// </summary>
        public override string Type => "placeholderTag";

        [JsonProperty("placeholderTagDefinitionId")]
        public int PlaceholderTagDefinitionId { get; set; }

        [JsonProperty("tagNumber")]
        public string TagNumber { get; set; }

        /// <summary>
        /// Null when there is no skeleton or no definition with the number; if several share the
        /// number, the first wins.
        /// </summary>
        public PlaceholderTagDefinition Definition => Skeleton?.PlaceholderTagDefinitions.FirstOrDefault(d => d.Id == PlaceholderTagDefinitionId);

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitPlaceholderTag(this);

        public new PlaceholderTag Clone() => (PlaceholderTag)CloneItem();
    }
}
