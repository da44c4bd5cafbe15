using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An endnote range (EndnoteRange): the endnote text a story's endnote reference leads to.
    /// </summary>
    public class CEndnoteRange : AItemContainer
    {
        public CEndnoteRange(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitEndnoteRange(this);
        }
    }
}
