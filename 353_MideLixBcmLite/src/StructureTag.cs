using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// A tag of the document's structure; its definition is in the file skeleton.
    /// </summary>
    public class StructureTag : MarkupData
    {
        public int StructureTagDefinitionId { get; set; }

        public string TagNumber { get; set; }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitStructure(this);
        }
    }
}
