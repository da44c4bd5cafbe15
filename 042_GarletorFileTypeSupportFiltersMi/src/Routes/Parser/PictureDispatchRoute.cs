/*
 * Hands pic:pic elements to the active dispatch service together with the picture dispatch
 * configuration, so the service processes the entity's type under that configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class PictureDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;

        private readonly ActiveDispatchRoutesService _activeDispatch;

        private readonly PictureDispatchConfiguration _pictureDispatchConfiguration;

        public PictureDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, PictureDispatchConfiguration dispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _pictureDispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matching is by exact qualified name, so a picture element written with a different
            // prefix is not matched.
            return entity.Name == "pic:pic";
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before dispatch begins; Process receives only the entity
            // type, not the entity itself, with the fixed configuration injected at construction.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _pictureDispatchConfiguration);
        }
    }
}
