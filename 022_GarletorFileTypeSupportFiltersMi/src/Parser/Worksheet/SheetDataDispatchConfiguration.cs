/*
 * Supplies the routes tried for entities inside sheetData: RowDispatchRoute, then RowRoute, then
 * SheetDataDispatchRoute. The three routes are resolved from the container on the first Routes
 * call and cached in _handlers, so later calls return the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class SheetDataDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public SheetDataDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<RowDispatchRoute>(),
				_container.Resolve<RowRoute>(),
				_container.Resolve<SheetDataDispatchRoute>()
			});
		}
	}
}
