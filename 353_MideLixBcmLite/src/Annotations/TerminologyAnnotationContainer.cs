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

        public int TerminologyDataId { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitTerminologyContainer(this);
        }
    }
}
