/*
 * Opens dispatch for the shape properties of a grouped shape, the wpg:grpSpPr element. A matching
 * entity is marked handled in the shared parser context. Its type is then given, with the group
 * shape properties configuration, to the active dispatch service, which sets the routes for the
 * nested elements. Other entity names pass through unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ShapeGroupPropertiesDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ShapeGroupPropertiesDispatchConfiguration _shapeGroupPropertiesDispatchConfiguration;

        public ShapeGroupPropertiesDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, ShapeGroupPropertiesDispatchConfiguration shapeGroupPropertiesDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _shapeGroupPropertiesDispatchConfiguration = shapeGroupPropertiesDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "wpg:grpSpPr")
            {
                return;
            }

            // The handled flag comes before dispatch, the same order as the other dispatch routes,
            // so the shared context is consistent when child routes take over.
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _shapeGroupPropertiesDispatchConfiguration);
        }
    }
}
