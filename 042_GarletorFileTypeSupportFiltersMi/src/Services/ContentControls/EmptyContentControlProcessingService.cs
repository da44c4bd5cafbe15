/*
 * Handles a content control by dropping it: processing only empties the parser's current markup
 * container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal class EmptyContentControlProcessingService : IContentControlProcessingService
    {
        private readonly DocxParserContext _docxParserContext;

        public EmptyContentControlProcessingService(DocxParserContext docxParserContext)
        {
            _docxParserContext = docxParserContext;
        }
    
        public void Process()
        {
            // Every item gathered for this control is removed, and nothing is added in its place.
            _docxParserContext.CurrentContainer.Clear();
        }
    }
}
