/*
 * Supplies the three routes used while processing an element picked by
 * LegendTextContainerDispatchRoute: SeriesEntityCacheRoute keeps the SeriesContext element stack
 * current, then LegendTextContainerDispatchRoute itself, then LegendTextRoute, which captures
 * legend text.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class LegendTextContainerDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Null until the first Routes call. After that, the same list instance is returned every
		/// time, and the resolving happens there rather than in the constructor.
		/// </summary>
		private List<IRoute<Entity>> _routes;

		public LegendTextContainerDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
			{
				_container.Resolve<SeriesEntityCacheRoute>(),
				_container.Resolve<LegendTextContainerDispatchRoute>(),
				_container.Resolve<LegendTextRoute>(),
			});
		}
	}
}
