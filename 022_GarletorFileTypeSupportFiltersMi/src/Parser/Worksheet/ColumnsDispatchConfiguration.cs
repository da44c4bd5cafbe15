/*
 * Supplies the routes tried for entities while column definitions are dispatched: ColumnRoute
 * first, then ColumnsDispatchRoute. The list is resolved from the container on the first Routes
 * call, and later calls return the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class ColumnsDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public ColumnsDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<ColumnRoute>(),
				_container.Resolve<ColumnsDispatchRoute>()
			});
		}
	}
}
