/*
 * A route that claims nvPicPr elements, marks them handled and makes the picture non-visual
 * properties configuration the active route set for this entity type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class NonVisualPicturePropertiesDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly NonVisualPicturePropertiesDispatchConfiguration _dispatchConfiguration;

        public NonVisualPicturePropertiesDispatchRoute(DispatchContext dispatchContext,
            ActiveDispatchRoutesService activeDispatchRoutesService,
            NonVisualPicturePropertiesDispatchConfiguration dispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
		{
			// Any entity with this local name matches, whether it is a start tag or an end tag.
			if (!entity.LocalNameIs("nvPicPr"))
			{
				return false;
			}
			return true;
		}

        public void Handle(Entity entity)
        {
            // The handled flag is set before the active routes change, the same order the group
            // and picture routes use.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}
