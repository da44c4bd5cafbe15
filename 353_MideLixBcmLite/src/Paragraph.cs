using MideLix.BcmLite.Common;

namespace MideLix.BcmLite
{
    /// <summary>
    /// The source or target side of a paragraph unit.
    /// </summary>
    public class Paragraph : MarkupDataContainer
    {
        public Paragraph()
        {
        }

        /// <summary>
        /// A paragraph that holds the given markup.
        /// </summary>
        public Paragraph(MarkupData content)
        {
            Add(content);
        }

        public override void AcceptVisitor(LiteBcmVisitor visitor)
        {
            visitor.VisitParagraph(this);
        }
    }
}
