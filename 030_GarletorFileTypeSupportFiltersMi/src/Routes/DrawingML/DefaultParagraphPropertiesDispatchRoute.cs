/*
 * Switches to the list level paragraph properties configuration at a defPPr element, so the
 * default paragraph properties are read by the same routes as a:lvl1pPr to a:lvl9pPr, default run
 * properties included. That configuration lists this route too, so the same call at the end tag
 * switches back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Switches to the paragraph properties routes inside default paragraph properties (a:defPPr).
    /// </summary>
    internal class DefaultParagraphPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ListLevelParagraphPropertiesDispatchConfiguration _dispatchConfiguration;

        public DefaultParagraphPropertiesDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, ListLevelParagraphPropertiesDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Any entity type matches, start and end tag alike.
            return entity.LocalNameIs("defPPr");
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
