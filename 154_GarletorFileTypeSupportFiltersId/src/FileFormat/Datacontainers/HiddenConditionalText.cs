using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// Text of a story that a hidden condition hides (HiddenText).
    /// </summary>
    public class HiddenConditionalText : AItemContainer
    {
        public HiddenConditionalText(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitHiddenConditionalText(this);
        }
    }
}
