using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// The source or target side of a paragraph unit.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Paragraph : MarkupDataContainer
    {
        public override string Type => "paragraph";

        /// <summary>
        /// The paragraph unit the paragraph belongs to.
        /// </summary>
        public ParagraphUnit ParentParagraphUnitOfParagraph { get; set; }

        public new ParagraphUnit ParentParagraphUnit => ParentParagraphUnitOfParagraph;

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitParagraph(this);

        public new Paragraph Clone() => (Paragraph)CloneItem();

        protected override MarkupData CloneItem()
        {
            var clone = (Paragraph)base.CloneItem();
            clone.ParentParagraphUnitOfParagraph = null;
            return clone;
        }
    }
}
