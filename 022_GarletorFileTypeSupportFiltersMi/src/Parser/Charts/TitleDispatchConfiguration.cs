/*
 * Lists the routes used inside a chart title: TitleDispatchRoute, a tx dispatch into title text
 * entities, and a route that stores the tx entity as title text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class TitleDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public TitleDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The routes are resolved on the first call and then reused.
			// StoreTitleTextDispatchRoute and StoreTitleTextRoute both match tx, so how that is
			// settled is left to ActiveDispatchRoutesService.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<TitleDispatchRoute>(),
				_container.Resolve<StoreTitleTextDispatchRoute>(),
				_container.Resolve<StoreTitleTextRoute>()
			});
		}
	}
}
