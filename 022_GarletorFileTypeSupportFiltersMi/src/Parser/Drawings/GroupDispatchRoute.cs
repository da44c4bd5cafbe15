/*
 * Recognizes grpSp. On any tag of that name, it marks the entity handled in DispatchContext and
 * hands the entity type and GroupDispatchConfiguration to ActiveDispatchRoutesService, so that the
 * group's children are handled by the group route set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GroupDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly GroupDispatchConfiguration _groupDispatchConfiguration;

        public GroupDispatchRoute(
            DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            GroupDispatchConfiguration groupDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _groupDispatchConfiguration = groupDispatchConfiguration;
        }


        /// <summary>
        /// Start and end tags both pass, since only the local name is checked. GroupRoute matches
        /// the same name and uses the tag kind to open or close the group.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(ExcelDrawingConstants.GroupTag))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled first, and then the active route set is switched.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _groupDispatchConfiguration);
        }
    }
}
