/*
 * Marks each w:pPr entity met inside a field as handled. It passes the entity's type, with the
 * dispatch configuration for paragraph properties in fields, to the active dispatch routes
 * service. Start and end tags both go through, so the service sees where the properties open and
 * close.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    /// <summary>
    /// The properties of a paragraph that starts inside a field (w:pPr) are read by the routes
    /// that keep them for the paragraph, while they are open.
    /// </summary>
    internal class ParagraphPropertiesInFieldsDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ParagraphPropertiesInFieldsDispatchConfiguration _configuration;

        public ParagraphPropertiesInFieldsDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
            ParagraphPropertiesInFieldsDispatchConfiguration configuration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _configuration = configuration;
        }

        public bool CanHandle(Entity entity)
        {
            // There is no end-tag filter here, unlike the text routes, because the closing tag
            // must reach the service too.
            return entity.Name == "w:pPr";
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();
            // Only the entity type is passed, not the entity, so the configuration alone names the
            // routes to switch.
            _activeDispatch.Process(entity.EntityType, _configuration);
        }
    }
}
