/*
 * Saves each entity it receives as sdtContent markup on the content-control parser context. Before
 * passing the entity to SaveSdtContentEntity, it marks the entity handled on the docx parser
 * context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class SaveStructuredDocumentTagContentInnerXmlToContextRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ContentControlParserContext _contentControlParserContext;

        public SaveStructuredDocumentTagContentInnerXmlToContextRoute(DocxParserContext docxParserContext, ContentControlParserContext contentControlParserContext)
        {
            _docxParserContext = docxParserContext;
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // It accepts every entity, so which entities it saves depends entirely on the dispatch
            // configuration it is registered in.
            return true;
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();
            _contentControlParserContext.SaveSdtContentEntity(entity);
        }
    }
}
