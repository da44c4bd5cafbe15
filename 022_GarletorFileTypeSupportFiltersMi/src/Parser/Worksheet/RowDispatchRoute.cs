/*
 * Recognises a row element and hands its contents to the row routes. CanHandle matches the local
 * name row with a case-sensitive ordinal comparison, so other casings are rejected. Handle marks
 * the current entity as handled in the shared DispatchContext. It then asks the active routes
 * service to process the entity's type with RowDispatchConfiguration, which lists this route last.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class RowDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;

		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		private readonly RowDispatchConfiguration _rowDispatchConfiguration;

		public RowDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, RowDispatchConfiguration rowDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_rowDispatchConfiguration = rowDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!string.Equals(entity.LocalName, "row", StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _rowDispatchConfiguration);
		}
	}
}
