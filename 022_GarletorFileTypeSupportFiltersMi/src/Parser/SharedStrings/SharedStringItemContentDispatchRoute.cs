/*
 * Starts a nested dispatch when an si element is met. CanHandle matches the local name "si"
 * without regard to case. Handle marks the entity handled in the shared dispatch context and then
 * passes the entity's type, together with the shared-string item configuration, to the
 * active-routes service.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal class SharedStringItemContentDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly SharedStringItemContentDispatchConfiguration _dispatchConfiguration;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		public SharedStringItemContentDispatchRoute(DispatchContext dispatchContext,
			SharedStringItemContentDispatchConfiguration dispatchConfiguration,
			ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchContext = dispatchContext;
			_dispatchConfiguration = dispatchConfiguration;
			_activeDispatchRoutesService = activeDispatchRoutesService;
		}

		public bool CanHandle(Entity entity)
		{
			if (!string.Equals(entity.LocalName, "si", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Marked handled before Process runs, so the handled state is already set in the
			// shared context during the nested processing.
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
