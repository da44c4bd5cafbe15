/*
 * Supplies the routes tried for entities inside a row: the cell, inline-string, shared-string
 * value, formula and numeric value routes, with RowDispatchRoute last. The seven routes are
 * resolved from the container on the first Routes call, and later calls return the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet
{
	internal class RowDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public RowDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is cached in _handlers, so registrations that change in the container after
			// the first call are not picked up.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<CellRoute>(),
				_container.Resolve<StoreInlineStringDispatchRoute>(),
				_container.Resolve<StoreInlineStringRoute>(),
				_container.Resolve<SharedStringCellValueRoute>(),
				_container.Resolve<CellFormulaRoute>(),
				_container.Resolve<NumericCellValueRoute>(),
				_container.Resolve<RowDispatchRoute>()
			});
		}
	}
}
