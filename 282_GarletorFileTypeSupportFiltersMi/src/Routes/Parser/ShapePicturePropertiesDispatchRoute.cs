/*
 * Opens dispatch for the shape properties of a picture, the pic:spPr element. A matching entity is
 * marked handled in the shared parser context. Its type then goes, with the picture shape
 * properties configuration, to the active dispatch service, which chooses the routes for what is
 * nested inside, such as transforms. Any other entity is ignored here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class ShapePicturePropertiesDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly ShapePicturePropertiesDispatchConfiguration _shapePicturePropertiesDispatchConfiguration;

        public ShapePicturePropertiesDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, ShapePicturePropertiesDispatchConfiguration shapePicturePropertiesDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _shapePicturePropertiesDispatchConfiguration = shapePicturePropertiesDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            // The name must match exactly with its prefix, so spPr elements under the wps or wpg
            // prefixes are left to their own routes.
            if (entity.Name != "pic:spPr")
            {
                return;
            }

            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _shapePicturePropertiesDispatchConfiguration);
        }
    }
}
