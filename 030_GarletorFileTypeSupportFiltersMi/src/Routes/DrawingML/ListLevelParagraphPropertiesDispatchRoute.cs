/*
 * Switches to the list level paragraph properties configuration at any element whose local name is
 * a key of DrawingConstants.ListLevelParagraphProperties, so the level's properties and default
 * run properties are read by that configuration's routes. That configuration lists this route
 * again, so the same call at the end tag switches back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Switches to the paragraph properties routes inside list level paragraph properties (a:lvl1pPr to a:lvl9pPr).
    /// </summary>
    internal class ListLevelParagraphPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ListLevelParagraphPropertiesDispatchConfiguration _dispatchConfiguration;

        public ListLevelParagraphPropertiesDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, ListLevelParagraphPropertiesDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // The lookup is by local name only and matches start and end tags alike.
            return DrawingConstants.ListLevelParagraphProperties.ContainsKey(entity.LocalName);
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
