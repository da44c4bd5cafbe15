/*
 * Supplies the route list that MergeCellsDispatchRoute passes to ActiveDispatchRoutesService. The
 * list holds the dispatch route for the mergeCells element itself and the route for each merged
 * cell, both resolved from the container.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.MergeCells
{
	internal class MergeCellsDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public MergeCellsDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Resolved on the first call and cached, so later calls return the same list instance.
			return _handlers = _handlers ?? new List<IRoute<Entity>>
			{
				_container.Resolve<MergeCellsDispatchRoute>(),
				_container.Resolve<MergeCellRoute>()
			};
		}
	}
}
