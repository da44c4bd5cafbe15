/*
 * Opens dispatch for the shape properties of a word processing shape, the wps:spPr element. A
 * matching entity is marked handled in the shared parser context. Its type is then passed, with
 * the shape properties configuration, to the active dispatch service, which decides which routes
 * read the nested properties. Other names return without effect.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ShapePropertiesDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ShapePropertiesDispatchConfiguration _shapePropertiesDispatchConfiguration;

        public ShapePropertiesDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, ShapePropertiesDispatchConfiguration shapePropertiesDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _shapePropertiesDispatchConfiguration = shapePropertiesDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "wps:spPr")
            {
                return;
            }

            _context.SetEntityHandled();

            // Passing the entity type lets dispatch tell the opening of wps:spPr from its closing
            // and change the active routes to match.
            _activeDispatch.Process(entity.EntityType, _shapePropertiesDispatchConfiguration);
        }
    }
}
