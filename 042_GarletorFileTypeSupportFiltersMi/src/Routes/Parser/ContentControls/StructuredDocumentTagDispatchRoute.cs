/*
 * Every w:sdt tag, start or end, is passed to the active dispatch service together with the
 * content control configuration. The service gets the entity type, so the configuration's routes
 * are brought in while the control is open. The entity is flagged as handled in the parser context
 * before the routes change.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// A content control (w:sdt) brings in the routes of its properties and content while it is
    /// open.
    /// </summary>
    internal class StructuredDocumentTagDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly StructuredDocumentTagDispatchConfiguration _configuration;

        public StructuredDocumentTagDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch,
            StructuredDocumentTagDispatchConfiguration configuration)
        {
            _docxParserContext = docxParserContext;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // The tag type is not checked, so both the start and the end of a content control
            // reach Handle.
            return entity.Name == "w:sdt";
        }

        public void Handle(Entity entity)
        {
            // The w:sdt tag itself is flagged as handled in the parser context before the active
            // routes change.
            _docxParserContext.SetEntityHandled();
            // The entity type is what lets Process tell an opening control from a closing one.
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
