/*
 * Records, from the pivotCaches element, which workbook relationship each cache id points to.
 * PivotCachesDispatchRoute switches to a set that holds itself and PivotCacheRoute.
 * PivotCacheRoute resolves each pivotCache element's relationship id against
 * ExcelParserContext.WorkbookRelationships and stores the result under its cacheId in
 * PivotTableParserContext.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
	internal class PivotCacheRoute : IRoute<Entity>
	{
		private const string IdAttribute = "id";
		private readonly ExcelParserContext _excelParserContext;
		private readonly PivotTableParserContext _pivotTableParserContext;

		public PivotCacheRoute(ExcelParserContext excelParserContext, PivotTableParserContext pivotTableParserContext)
		{
			_excelParserContext = excelParserContext;
			_pivotTableParserContext = pivotTableParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags are rejected so that each pivotCache element is looked up and recorded
			// once.
			if (!entity.LocalNameIs("pivotCache") || entity.IsEndTag())
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			// The attribute is looked up by local name, so an id attribute is found whatever
			// namespace prefix it carries.
			var idAttributeValue = entity.GetAttributeByLocalName(IdAttribute).Value;
			var relationship = _excelParserContext.WorkbookRelationships.GetRelationship(idAttributeValue);
			// A relationship id that is not found means the cache is skipped without error.
			if (relationship == null)
				return;

			var cacheIdAttributeValue = entity.GetAttributeValue("cacheId");
			// For example, cacheId 3 with id rId2 stores the relationship found for rId2 under the
			// key 3. The cacheId value is passed exactly as read.
			_pivotTableParserContext.AddPivotCacheDefinitionRelationship(cacheIdAttributeValue, relationship);
		}
	}

	internal class PivotCachesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Core.Infrastructure.Container _container;
		private List<IRoute<Entity>> _handlers;

		public PivotCachesDispatchConfiguration(Core.Infrastructure.Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Built on the first call and cached. The dispatch route is listed so that the closing
			// pivotCaches tag still matches in the nested set.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<PivotCachesDispatchRoute>(),
				_container.Resolve<PivotCacheRoute>()
			});
		}
	}

	internal class PivotCachesDispatchRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly PivotCachesDispatchConfiguration _dispatchConfiguration;

		public PivotCachesDispatchRoute(DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			PivotCachesDispatchConfiguration dispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// End tags match as well, so the closing pivotCaches tag is also marked handled and
			// passed to Process.
			if (!entity.LocalNameIs("pivotCaches"))
				return false;

			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
