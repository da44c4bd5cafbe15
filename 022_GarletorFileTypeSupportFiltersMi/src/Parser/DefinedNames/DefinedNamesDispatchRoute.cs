/*
 * On a definedNames element, flags the entity as handled in the dispatch context. It then passes
 * the entity type and DefinedNamesDispatchConfiguration to the active-routes service. That
 * configuration lists this route, DefinedNameRoute and DefinedNameContentRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames
{
	internal class DefinedNamesDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DefinedNamesDispatchConfiguration _dispatchConfiguration;

		public DefinedNamesDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, DefinedNamesDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("definedNames"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// This is called before Process, so the entity is already flagged as handled when the
			// service receives the configuration.
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
