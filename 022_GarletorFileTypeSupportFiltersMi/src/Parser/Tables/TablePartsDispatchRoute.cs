/*
 * Switches the active routes to the tableParts set whenever a tableParts tag is seen. It first
 * marks the entity as handled in the dispatch context, then asks ActiveDispatchRoutesService to
 * process the entity's type against TablePartsDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
	internal class TablePartsDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly TablePartsDispatchConfiguration _dispatchConfiguration;

		public TablePartsDispatchRoute(
			DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			TablePartsDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		/// <summary>
		/// No end-tag check, so both the opening and the closing tableParts tag reach Handle.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("tableParts"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Marks the entity handled before the routes change.
			_dispatchContext.SetEntityHandled();

			// The entity type (start or end) is passed along, so the service can tell entering the
			// element from leaving it.
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
