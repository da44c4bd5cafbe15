/*
 * Models a button placed on a spread; its place and shown story come from the page item base, and
 * it is visited as a button.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers
{
    /// <summary>
    /// A button of an interactive document (Button) with its states.
    /// </summary>
    public class CButton : APageItemContainer
    {
        public CButton(StringDeduplicator deduplicator) : base(deduplicator)
        {
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.VisitButton(this);
        }

        protected override string GetPageItemType()
        {
            // This name is used in the start tag, the end tag and the display text.
            return IdmlConstants.BUTTON_TAG;
        }
    }
}
