/*
 * An index marker reference whose only own behaviour is visitor dispatch; its data comes from
 * AItemReference.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An index marker of a story (PageReference).
    /// </summary>
    public class CIndexReference : AItemReference
    {
        public CIndexReference(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Each visitor must implement VisitIndexReference, or it cannot handle index markers.
            visitor.VisitIndexReference(this);
        }
    }
}
