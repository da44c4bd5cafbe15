/*
 * Models a direction mark in right-to-left story text, written back from the markup it keeps and
 * handed to the visitor as a BIDI insert.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A direction mark inserted in right-to-left text.
    /// </summary>
    public class CBIDIInserts : AItem
    {
        public CBIDIInserts(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // The visitor decides what to do with the mark.
            visitor.VisitBIDIInsert(this);
        }
    }
}
