/*
 * Sends each pivotCacheDefinition entity that is not nested under an ext element into a separate
 * set of routes. It marks the entity as handled in the shared DispatchContext. It then passes the
 * entity's type and PivotCacheDefinitionDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables
{
	internal class PivotCacheDefinitionDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly EntityScopeContext _entityScopeContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly PivotCacheDefinitionDispatchConfiguration _dispatchConfiguration;

		public PivotCacheDefinitionDispatchRoute(
			DispatchContext dispatchContext,
			EntityScopeContext entityScopeContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			PivotCacheDefinitionDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
			_entityScopeContext = entityScopeContext;
		}

		public bool CanHandle(Entity entity)
		{
			// The element name is the only tag check here, so both start and end tags of
			// pivotCacheDefinition match.
			if (!entity.LocalNameIs("pivotCacheDefinition"))
			{
				return false;
			}

			// A pivotCacheDefinition inside an ext extension block does not switch the dispatch
			// configuration.
			if (_entityScopeContext.HasParents(entity, "ext"))
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			// Passes entity.EntityType rather than the entity, so the service sees whether a start
			// or an end tag triggered the call.
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
