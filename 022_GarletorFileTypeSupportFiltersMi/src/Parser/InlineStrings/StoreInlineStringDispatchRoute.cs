/*
 * Starts storing an inline string. For an "is" element in a cell that is extracted for
 * translation, it hands the entity type and StoreInlineStringDispatchConfiguration to
 * ActiveDispatchRoutesService, so the entities that follow go through the store routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal class StoreInlineStringDispatchRoute: IRoute<Entity>
	{
		private readonly CellContext _cellContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly StoreInlineStringDispatchConfiguration _dispatchConfiguration;

		public StoreInlineStringDispatchRoute(
			CellContext cellContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			StoreInlineStringDispatchConfiguration dispatchConfiguration)
		{
			_cellContext = cellContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The cell check runs before the name check, so _cellContext.Cell has to be set
			// whenever this route is asked about any entity.
			if (!_cellContext.Cell.IsExtractedForTranslation)
			{
				return false;
			}

            if (!entity.LocalNameIs("is"))
            {
                return false;
            }

            return true;
        }

		public void Handle(Entity entity)
		{
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
	}
}
