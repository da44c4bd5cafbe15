/*
 * Handles extLst elements by marking them handled and passing their EntityType and
 * ExtensionListDispatchConfiguration to ActiveDispatchRoutesService. The ext children of the list
 * then go through ExtensionDispatchRoute. This is the same pattern as the ext route, one level
 * higher.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions
{
	internal class ExtensionListDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly ExtensionListDispatchConfiguration _dispatchConfiguration;

		public ExtensionListDispatchRoute(
			DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			ExtensionListDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the local name is checked, so end tags also match and call Process.
			if (!entity.LocalNameIs("extLst"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
