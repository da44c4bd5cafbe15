/*
 * Supplies the routes that become active inside a tableParts element: the tableParts dispatch
 * route itself and the route for each tablePart child.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
	internal class TablePartsDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Filled on the first call to Routes and reused afterwards.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		public TablePartsDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Resolves the two routes only once, and every later call returns the same list
			// instance.
			return _handlers ?? (_handlers =
				new List<IRoute<Entity>>
				{
					_container.Resolve<TablePartsDispatchRoute>(),
					_container.Resolve<TablePartRoute>()
				});
		}
	}
}
