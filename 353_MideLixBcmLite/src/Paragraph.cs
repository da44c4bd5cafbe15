using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// The source or target side of a paragraph unit.
    /// </summary>
    public class Paragraph : MarkupDataContainer
    {
        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitParagraph(this);
        }
    }
}
