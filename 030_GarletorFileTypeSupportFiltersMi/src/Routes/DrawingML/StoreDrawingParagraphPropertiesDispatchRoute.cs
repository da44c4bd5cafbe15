/*
 * Switches to the store configuration at a pPr element. StoreDrawingParagraphPropertiesRoute
 * claims every entity while that configuration is active, so this switch sends all of pPr's inner
 * entities to the current paragraph's properties; the configuration lists this route again, so the
 * same call at the end tag switches back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Switches to storing the entities of a paragraph's properties (a:pPr).
    /// </summary>
    internal class StoreDrawingParagraphPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly StoreDrawingParagraphPropertiesDispatchConfiguration _dispatchConfiguration;

        public StoreDrawingParagraphPropertiesDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, StoreDrawingParagraphPropertiesDispatchConfiguration dispatchConfiguration)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Matches pPr on any entity type.
            return entity.LocalNameIs("pPr");
        }

        public void Handle(Entity entity)
        {
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
