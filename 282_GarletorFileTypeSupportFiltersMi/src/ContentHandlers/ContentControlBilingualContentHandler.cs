/*
 * Forwards each paragraph unit that reaches this bilingual handler to the shared
 * ContentControlParserContext, which appends it to the list of the content control currently being
 * parsed; no other bilingual event is overridden here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.ContentHandlers
{
    internal class ContentControlBilingualContentHandler : AbstractBilingualContentHandler
    {
        private readonly ContentControlParserContext _contentControlsContext;

        public ContentControlBilingualContentHandler(ContentControlParserContext contentControlsContext)
        {
            _contentControlsContext = contentControlsContext;
        }

        /// <summary>
        /// Units are appended in the order the handler receives them, so the context's list keeps
        /// document order.
        /// </summary>
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _contentControlsContext.AddParagraphUnit(paragraphUnit);
        }
    }
}
