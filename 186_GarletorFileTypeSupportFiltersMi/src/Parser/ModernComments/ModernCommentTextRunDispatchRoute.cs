/*
 * Matches run elements by the local name r and passes the entity type with
 * ModernCommentTextRunDispatchConfiguration, whose routes include ModernCommentTextRoute, to
 * ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
	internal class ModernCommentTextRunDispatchRoute : IRoute<Entity>
	{
		private readonly ModernCommentTextRunDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		public ModernCommentTextRunDispatchRoute(ModernCommentTextRunDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Any prefix and any entity type pass; only the local name must be exactly r.
			return entity.LocalNameIs("r");
		}

		public void Handle(Entity entity)
		{
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
