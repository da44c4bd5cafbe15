/*
 * Activates the presentation route set when a presentation element is met. It forwards the
 * element's entity type, together with PresentationDispatchConfiguration, to
 * ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class PresentationDispatchRoute : IRoute<Entity>
    {
        private readonly PresentationDispatchConfiguration _presentationDispatchConfiguration;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

        public PresentationDispatchRoute(PresentationDispatchConfiguration presentationDispatchConfiguration, 
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _presentationDispatchConfiguration = presentationDispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Unlike the id routes, this does not check IsEndTag, so both the opening and closing
            // presentation tags reach Handle.
            if (!entity.LocalNameIs("presentation"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The EntityType is passed as-is, which lets the service receive both the start and
            // the end of the element.
            _activeDispatchRoutesService.Process(entity.EntityType, _presentationDispatchConfiguration);
        }
    }
}
