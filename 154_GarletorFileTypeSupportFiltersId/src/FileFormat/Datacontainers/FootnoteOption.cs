using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// The footnote options of the preferences: the prefix, suffix and separator of footnote numbers that are
    /// translated (<see cref="FootnoteOptionItem"/>), in the order of the options' attributes.
    /// </summary>
    public class FootnoteOption : AItemContainer
    {
        public FootnoteOption(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override string GetContextInfo()
        {
            return CustomContextCodes.FootnoteOption;
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitFootnoteOption(this);
        }
    }
}
