/*
 * Handles ext elements by marking them handled and activating ExtensionDispatchConfiguration
 * through ActiveDispatchRoutesService. From then on, the table and pivot-table extension routes
 * process what the ext contains. That configuration also lists this route, so nested ext elements
 * are dispatched in the same way.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions
{
	internal class ExtensionDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly ExtensionDispatchConfiguration _dispatchConfiguration;

		public ExtensionDispatchRoute(
			DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			ExtensionDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Start and end tags both match. Each one calls Process with its own EntityType.
			if (!entity.LocalNameIs("ext"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// The ext tag is marked handled before the nested routes are activated.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
