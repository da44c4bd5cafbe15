/*
 * Activates the shape dispatch configuration for wps:wsp, the word-processing shape element.
 * Matching entities are marked handled in the parser context before their entity type is handed,
 * with the shape configuration, to the active-dispatch service. Other names are left for other
 * routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ShapeDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ShapeDispatchConfiguration _shapeDispatchConfiguration;

        public ShapeDispatchRoute(DocxParserProcessingContext context,
                                  ActiveDispatchRoutesService activeDispatch,
                                  ShapeDispatchConfiguration shapeDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _shapeDispatchConfiguration = shapeDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            // The name comparison is exact, so other shape-related elements such as wps:txbx are
            // not caught here.
            if (entity.Name != "wps:wsp")
            {
                return;
            }

            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _shapeDispatchConfiguration);
        }
    }
}
