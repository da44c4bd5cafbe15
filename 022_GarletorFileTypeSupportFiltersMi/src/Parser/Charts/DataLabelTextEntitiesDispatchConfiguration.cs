/*
 * Lists the routes for entities inside a data label's tx: a nested tx dispatch and a route that
 * accepts every entity as data label text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class DataLabelTextEntitiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public DataLabelTextEntitiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is resolved once and cached. A tx entity matches both routes, so how it is
			// routed is left to ActiveDispatchRoutesService.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<DataLabelTextEntitiesDispatchRoute>(),
				_container.Resolve<DataLabelTextEntitiesRoute>()
			});
		}
	}
}
