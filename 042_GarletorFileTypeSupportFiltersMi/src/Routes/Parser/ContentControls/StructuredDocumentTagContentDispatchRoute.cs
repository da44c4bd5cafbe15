/*
 * Chooses how the body of a content control is parsed when its w:sdtContent tag arrives. It marks
 * the entity handled, then picks a dispatch configuration. It uses the text-extraction
 * configuration when the control's tag specification requires extracting text for translation and
 * the control is not data-bound to document properties. Otherwise it uses the inner-XML
 * configuration. The chosen configuration is passed to the active dispatch service along with the
 * entity type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    internal class StructuredDocumentTagContentDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly StructuredDocumentTagContentDispatchConfiguration _structuredDocumentTagContentDispatchConfiguration;
        private readonly SdtContentInnerXmlDispatchConfiguration _sdtContentInnerXmlDispatchConfiguration;
        private readonly ContentControlParserContext _contentControlParserContext;

        public StructuredDocumentTagContentDispatchRoute(
            DocxParserContext docxParserContext,
            ContentControlParserContext contentControlParserContext,
            ActiveDispatchRoutesService activeDispatch,
            StructuredDocumentTagContentDispatchConfiguration structuredDocumentTagContentDispatchConfiguration,
            SdtContentInnerXmlDispatchConfiguration sdtContentInnerXmlDispatchConfiguration)
        {
            _docxParserContext = docxParserContext;
            _contentControlParserContext = contentControlParserContext;
            _activeDispatch = activeDispatch;
            _structuredDocumentTagContentDispatchConfiguration = structuredDocumentTagContentDispatchConfiguration;
            _sdtContentInnerXmlDispatchConfiguration = sdtContentInnerXmlDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:sdtContent";
        }

        public void Handle(Entity entity)
        {
            _docxParserContext.SetEntityHandled();

            IDispatchRoutesConfiguration configuration;

            // Both conditions must hold. For example, a control marked for extraction that is also
            // bound to document properties takes the inner-XML path. The check relies on the
            // property routes having already filled the context, which w:sdtPr coming before
            // w:sdtContent allows.
            if (_contentControlParserContext.GetDrarovexTagSpecification().MustExtractTextForTranslation() && !_contentControlParserContext.ContentControlIsDataBoundToDocProperties())
            {
                configuration = _structuredDocumentTagContentDispatchConfiguration;
            }
            else
            {
                configuration = _sdtContentInnerXmlDispatchConfiguration;
            }
            
            // The entity type is passed through, so the w:sdtContent end tag also comes here and
            // is dispatched with a configuration chosen by the same test.
            _activeDispatch.Process(entity.EntityType, configuration);
        }
    }
}
