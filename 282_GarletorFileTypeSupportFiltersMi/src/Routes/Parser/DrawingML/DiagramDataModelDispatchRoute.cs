/*
 * Reacts only to a "dgm:dataModel" entity: it marks the entity handled, then passes the entity's
 * type and DiagramDataModelDispatchConfiguration to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
    internal class DiagramDataModelDispatchRoute
    {
        public DiagramDataModelDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, DiagramDataModelDispatchConfiguration diagramDataModelDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramDataModelDispatchConfiguration = diagramDataModelDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "dgm:dataModel")
            {
                return;
            }

            _context.SetEntityHandled();
            // Any entity named "dgm:dataModel", whatever its EntityType, reaches this call, and
            // only that type goes to the service, not the name or the rest of the entity.
            _activeDispatch.Process(entity.EntityType, _diagramDataModelDispatchConfiguration);
        }

        private readonly DocxParserProcessingContext _context;

        private readonly ActiveDispatchRoutesService _activeDispatch;

        private readonly DiagramDataModelDispatchConfiguration _diagramDataModelDispatchConfiguration;
    }
}
