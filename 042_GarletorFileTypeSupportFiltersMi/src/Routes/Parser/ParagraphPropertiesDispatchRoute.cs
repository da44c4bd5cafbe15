/*
 * Routes "w:pPr" paragraph-properties elements into dispatch. Handle marks the entity handled on
 * the shared DocxParserContext, then calls ActiveDispatchRoutesService.Process with the entity
 * type and the paragraph-properties dispatch configuration. Only the entity type, not the entity
 * itself, reaches the service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class ParagraphPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ParagraphPropertiesDispatchConfiguration _paragraphPropertiesDispatchConfiguration;

        public ParagraphPropertiesDispatchRoute(DocxParserContext context,
            ActiveDispatchRoutesService activeDispatch,
            ParagraphPropertiesDispatchConfiguration paragraphPropertiesDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _paragraphPropertiesDispatchConfiguration = paragraphPropertiesDispatchConfiguration;
        }

        /// <summary>
        /// The match is exact and case-sensitive on "w:pPr". The route is stateless, so it can test
        /// any number of entities in any order.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:pPr";
        }

        public void Handle(Entity entity)
        {
            // This call comes before Process, which matches the order used by every dispatch route
            // in this folder.
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _paragraphPropertiesDispatchConfiguration);
        }
    }
}
