/*
 * Lists the routes used inside a series element: SeriesDispatchRoute,
 * LegendTextContainerDispatchRoute, DataLabelFoundRoute and SeriesEntityCacheRoute, the last of
 * which accepts any entity.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class SeriesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		public SeriesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Unlike the other configurations here, this list is not cached: each call resolves
			// the routes again and returns a new list.
			return new List<IRoute<Entity>>
			{
			    _container.Resolve<SeriesDispatchRoute>(),
                _container.Resolve<LegendTextContainerDispatchRoute>(),
                _container.Resolve<DataLabelFoundRoute>(),
	            _container.Resolve<SeriesEntityCacheRoute>(),
			};
		}
	}
}
