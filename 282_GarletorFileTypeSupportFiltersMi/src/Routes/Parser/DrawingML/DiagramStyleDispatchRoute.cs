/*
 * Handles only the "dgm:style" entity. It marks the entity handled and passes its EntityType with
 * DiagramStyleDispatchConfiguration to ActiveDispatchRoutesService.Process; any other entity
 * returns at once without changes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
    internal class DiagramStyleDispatchRoute
    {
        public DiagramStyleDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, DiagramStyleDispatchConfiguration diagramStyleDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramStyleDispatchConfiguration = diagramStyleDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "dgm:style")
            {
                return;
            }

            // Marking precedes Process, and the call passes the configuration held since
            // construction, so every matching entity uses the same
            // DiagramStyleDispatchConfiguration instance.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _diagramStyleDispatchConfiguration);
        }

        private readonly DocxParserProcessingContext _context;

        private readonly ActiveDispatchRoutesService _activeDispatch;

        private readonly DiagramStyleDispatchConfiguration _diagramStyleDispatchConfiguration;
    }
}
