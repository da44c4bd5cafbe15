/*
 * Recognises shape elements by the local name sp, whatever their prefix, and on each one passes
 * the entity type together with MasterShapeDispatchConfiguration to
 * ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
	internal class MasterShapeDispatchRoute : IRoute<Entity>
	{
		private readonly MasterShapeDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		public MasterShapeDispatchRoute(MasterShapeDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		public bool CanHandle(Entity entity)
		{
			// Any entity type passes, start tag, end tag or other, as long as the local name is
			// sp; connector shapes (cxnSp) are not matched here.
			if (!entity.LocalNameIs("sp"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Only the entity type is passed, not the entity; the configuration handed over lists
			// this route too, so an sp nested inside it matches again.
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
