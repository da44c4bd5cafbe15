using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
    public class Change : ComplexObject
    {
        /// <summary>
        /// Initializes a new instance of the class <see cref="Change" />.
        /// </summary>
        internal Change()
            : base()
        {
        }

        /// <summary>
        /// Indicates whether this complex  is referenced by the specified reference complex object.
        /// </summary>
        /// <param name="reference">The reference complex object</param>
        /// <returns>True if this complex object is referenced by the specified <paramref name="reference"/> complex object; otherwise false.</returns>
        public override bool IsReferencedBy(Reference reference)
        {
            // A change without STof claims no reference.
            if (STof == null)
            {
                return false;
            }

            // A substring match on Self, so a Self contained inside another id also matches.
            return STof.Contains(reference.Self);
        }

        // We just ignore all the change objects
        public override void Output(IInxParser parser)
        {
            // do nothing
        }

        // just ignore as well
        public override void OutputReference(IInxParser parser, Reference reference) 
        {
            // do nothing
        }

        // Don't output change objects.
        public override void Output(IInxWriter writer)
        {
            // do nothing
        }
    }
}
