/*
 * Models one text variable instance in a story as an item reference: the constructor hands the
 * deduplicator to the base class, and Accept routes the object to its visitor method.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A text variable's instance in a story (TextVariableInstance).
    /// </summary>
    public class CTextVariableReference : AItemReference
    {
        public CTextVariableReference(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            // Double dispatch: the visitor's method for text variable references handles this
            // object.
            visitor.VisitTextVariableRef(this);
        }
    }
}
