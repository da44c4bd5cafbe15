/*
 * Switches to the text list styles configuration at an lstStyle element, so defPPr and a:lvl1pPr
 * to a:lvl9pPr inside it are read into the list styles and can switch further to the paragraph
 * properties configuration. That configuration lists this route first, so the same call at the end
 * tag switches back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Switches to the list style routes inside a text list style (a:lstStyle).
    /// </summary>
    internal class TextListStylesDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TextListStylesDispatchConfiguration _dispatchConfiguration;

        public TextListStylesDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, TextListStylesDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Start and end tags alike.
            return entity.LocalNameIs("lstStyle");
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
