/*
 * Claims entities named "dgm:prSet". After SetEntityHandled, it hands the entity's EntityType and
 * DiagramPropertySetDispatchConfiguration to ActiveDispatchRoutesService.Process; nothing else
 * about the entity is passed on.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
    internal class DiagramPropertySetDispatchRoute
    {
        public DiagramPropertySetDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, DiagramPropertySetDispatchConfiguration diagramPropertySetDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _diagramPropertySetDispatchConfiguration = diagramPropertySetDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            // The name is compared as an exact, case-sensitive string that includes the "dgm:"
            // prefix, so the same element under a different prefix returns here.
            if (entity.Name != "dgm:prSet")
            {
                return;
            }

            // The entity is marked handled before the dispatch call, so the marking stands even if
            // Process throws.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _diagramPropertySetDispatchConfiguration);
        }

        private readonly DocxParserProcessingContext _context;

        private readonly ActiveDispatchRoutesService _activeDispatch;

        private readonly DiagramPropertySetDispatchConfiguration _diagramPropertySetDispatchConfiguration;
    }
}
