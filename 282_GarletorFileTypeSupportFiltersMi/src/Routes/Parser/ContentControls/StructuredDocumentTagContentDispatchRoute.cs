/*
 * Routes the content part of a content control to one of two dispatch configurations. Entities
 * other than w:sdtContent are ignored. For a match, the entity is marked handled in the parser
 * context, and the tag specification held in the content control context decides which route set
 * becomes active. When the control's text must be extracted for translation, its children go
 * through the structured-document-tag content configuration; otherwise the inner-XML configuration
 * is used.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls
{
    internal class StructuredDocumentTagContentDispatchRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly StructuredDocumentTagContentDispatchConfiguration _structuredDocumentTagContentDispatchConfiguration;
        private readonly SdtContentInnerXmlDispatchConfiguration _sdtContentInnerXmlDispatchConfiguration;
        private readonly ContentControlParserContext _contentControlParserContext;

        public StructuredDocumentTagContentDispatchRoute(DocxParserProcessingContext docxParserContext,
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

        public void Handle(Infrastructure.MarkupReader.Entity entity)
        {
            if (entity.Name != "w:sdtContent")
            {
                return;
            }

            // The entity is marked handled before the route is chosen, so it counts as consumed on
            // both branches.
            _docxParserContext.SetEntityHandled();

            IDispatchRoutesConfiguration dispatchRoutes;
            // The choice is made for each w:sdtContent entity, from whatever specification the
            // content control context holds at that moment.
            if (_contentControlParserContext.GetDrarovexTagSpecification().MustExtractTextForTranslation())
            {
                dispatchRoutes = _structuredDocumentTagContentDispatchConfiguration;
            }
            else
            {
                dispatchRoutes = _sdtContentInnerXmlDispatchConfiguration;
            }

            // Only the entity type is passed on, together with the configuration chosen above.
            _activeDispatch.Process(entity.EntityType, dispatchRoutes);
        }
    }
}
