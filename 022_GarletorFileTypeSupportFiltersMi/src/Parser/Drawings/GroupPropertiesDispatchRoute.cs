/*
 * Recognizes grpSpPr. On any tag of that name, it marks the entity handled in DispatchContext and
 * hands the entity type and GroupPropertiesDispatchConfiguration to ActiveDispatchRoutesService,
 * so the offset and extent routes read the group's position and size.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GroupPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly GroupPropertiesDispatchConfiguration _groupPropertiesDispatchConfiguration;

        public GroupPropertiesDispatchRoute(
            DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            GroupPropertiesDispatchConfiguration groupPropertiesDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _groupPropertiesDispatchConfiguration = groupPropertiesDispatchConfiguration;
        }


        /// <summary>
        /// Start and end tags both pass this test, because only the local name is compared.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(ExcelDrawingConstants.GroupPropertiesTag))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Because this configuration includes the route itself, the grpSpPr end tag comes back
            // through here with its end-tag EntityType.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _groupPropertiesDispatchConfiguration);
        }
    }
}
