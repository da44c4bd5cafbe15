/*
 * Marks content with a reference, by integer id, to terminology data kept in the file skeleton;
 * only that id is serialized, and the parameterless constructor leaves it at 0.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel.Annotations
{
    /// <summary>
    /// Marks a term found in the content it holds (the term data is in the file skeleton).
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TerminologyAnnotationContainer : MarkupDataContainer
    {
        public TerminologyAnnotationContainer()
        {
        }

        public TerminologyAnnotationContainer(int terminologyDataId)
        {
            TerminologyDataId = terminologyDataId;
        }

        public TerminologyAnnotationContainer(string id, int terminologyDataId)
        {
            Id = id;
            TerminologyDataId = terminologyDataId;
        }

        public override string Type => "terminology";

        [JsonProperty("terminologyDataId")]
        public int TerminologyDataId { get; set; }

        /// <summary>
        /// Searches the skeleton's terminology data on each access and returns the first entry
        /// whose Id matches, or null when there is no skeleton or no match.
        /// </summary>
        public TerminologyData TerminologyData => Skeleton?.TerminologyData.FirstOrDefault(d => d.Id == TerminologyDataId);

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitTerminologyContainer(this);

        /// <summary>
        /// Hides the base Clone so that it returns a typed copy made by CloneItem.
        /// </summary>
        public new TerminologyAnnotationContainer Clone() => (TerminologyAnnotationContainer)CloneItem();
    }
}
