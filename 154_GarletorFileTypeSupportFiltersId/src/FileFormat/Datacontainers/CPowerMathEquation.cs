using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// An equation placed in a story, kept as it was read.
    /// </summary>
    public class CPowerMathEquation : AItem
    {
        public CPowerMathEquation(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitPowerMathEquation(this);
        }
    }
}
