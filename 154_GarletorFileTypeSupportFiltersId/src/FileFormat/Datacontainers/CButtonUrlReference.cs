/*
 * Passes the deduplicator to its item-reference base and adds only visitor dispatch for a button's
 * URL target.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The address a button's behaviour goes to.
    /// </summary>
    public class CButtonUrlReference : AItemReference
    {
        public CButtonUrlReference(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Double dispatch: any visitor must implement VisitButtonUrlReference to handle this
            // type.
            visitor.VisitButtonUrlReference(this);
        }
    }
}
