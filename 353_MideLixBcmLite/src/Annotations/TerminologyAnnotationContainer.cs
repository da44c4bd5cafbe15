using MideLix.BcmLite.Common;

namespace MideLix.BcmLite.Annotations
{
    /// <summary>
    /// Marks a recognised term; its data is in the file skeleton.
    /// </summary>
    public class TerminologyAnnotationContainer : MarkupDataContainer
    {
        public TerminologyAnnotationContainer(string id, int terminologyDataId)
        {
            Id = id;
            TerminologyDataId = terminologyDataId;
        }

        /// <summary>
        /// Markup with the terminology data of the given id, its id the data's.
        /// </summary>
        public TerminologyAnnotationContainer(int terminologyDataId) : this(terminologyDataId.ToString(), terminologyDataId)
        {
        }

        public int TerminologyDataId { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitTerminologyContainer(this);
        }
    }
}
