/*
 * Recognises the cols element and hands its contents to the column routes. CanHandle matches the
 * local name cols with a case-sensitive ordinal comparison. Handle first marks the current entity
 * as handled in the shared DispatchContext. It then asks the active routes service to process the
 * entity's type with ColumnsDispatchConfiguration, whose route list includes this route again.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class ColumnsDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;

		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		private readonly ColumnsDispatchConfiguration _columnsDispatchConfiguration;

		public ColumnsDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, ColumnsDispatchConfiguration columnsDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_columnsDispatchConfiguration = columnsDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!string.Equals(entity.LocalName, "cols", StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _columnsDispatchConfiguration);
		}
	}
}
