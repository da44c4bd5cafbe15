/*
 * Lists the routes for a title's tx: a nested tx dispatch and a route that stores every entity as
 * title text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class StoreTitleTextDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public StoreTitleTextDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is built on the first call and cached. A tx matches both routes, so how it
			// is routed is left to ActiveDispatchRoutesService.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<StoreTitleTextDispatchRoute>(),
				_container.Resolve<StoreTitleTextEntitiesRoute>()
			});
		}
	}
}
