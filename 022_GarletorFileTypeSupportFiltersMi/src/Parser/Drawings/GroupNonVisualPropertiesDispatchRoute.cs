/*
 * Recognizes nvGrpSpPr. On any tag of that name, it marks the entity handled in DispatchContext
 * and hands the entity type and GroupNonVisualPropertiesDispatchConfiguration to
 * ActiveDispatchRoutesService, so the cNvPr and hyperlink routes see the group's own non-visual
 * properties.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class GroupNonVisualPropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly GroupNonVisualPropertiesDispatchConfiguration _dispatchConfiguration;

        public GroupNonVisualPropertiesDispatchRoute(
            DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            GroupNonVisualPropertiesDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        /// <summary>
        /// Matches on local name alone, so start and end tags both reach Handle.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs(ExcelDrawingConstants.GroupNonVisualPropertiesTag))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // GroupDispatchConfiguration lists this route, so it is reached while the group set is
            // active. Its own configuration lists it again, so the closing nvGrpSpPr tag also
            // comes back here.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
