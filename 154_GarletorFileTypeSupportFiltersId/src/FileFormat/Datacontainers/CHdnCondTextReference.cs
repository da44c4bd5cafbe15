using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Hidden conditional text of a story, in the text by reference.
    /// </summary>
    public class CHdnCondTextReference : AItemReference
    {
        public CHdnCondTextReference(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitHdnCondTextRef(this);
        }
    }
}
