/*
 * Recognises the sheetData element and hands its contents to the sheet-data routes. CanHandle
 * matches the local name sheetData with a case-sensitive ordinal comparison, so other casings are
 * rejected. Handle marks the current entity as handled in the shared DispatchContext. It then asks
 * the active routes service to process the entity's type with SheetDataDispatchConfiguration,
 * whose routes include RowDispatchRoute for row elements.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class SheetDataDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;

		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

		private readonly SheetDataDispatchConfiguration _sheetDataDispatchConfiguration;

		public SheetDataDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, SheetDataDispatchConfiguration sheetDataDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_sheetDataDispatchConfiguration = sheetDataDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!string.Equals(entity.LocalName, "sheetData", StringComparison.Ordinal))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _sheetDataDispatchConfiguration);
		}
	}
}
