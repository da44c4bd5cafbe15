/*
 * Supplies the routes that are active while dispatching inside an ext element: the ext route
 * again, plus the table and pivot-table definition extension routes. The routes are resolved from
 * the container on the first call and cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions
{
	internal class ExtensionDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public ExtensionDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is built once, on the first call. Later calls return the same list and the
			// same route instances.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<ExtensionDispatchRoute>(),
				_container.Resolve<TableExtensionRoute>(),
				_container.Resolve<PivotTableDefinitionExtensionRoute>(),
			});
		}
	}
}
