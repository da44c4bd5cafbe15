/*
 * Builds the routes for a chart title: the title route, the title dispatch route, the title-text
 * dispatch route, and a final SetEntityHandledRoute. They are resolved once and cached.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
	using System.Collections.Generic;

	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Routes.DispatchConfiguration;
	using Parser;
	using Parser.DrawingML;

	internal class TitleInChartDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Holds the cached list; it stays null until Routes is first called.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		public TitleInChartDispatchConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Unlike the known-entity configurations, the closing route is resolved with no array of
		/// element names.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<TitleInChartRoute>(),
				_container.Resolve<TitleInChartDispatchRoute>(),
				_container.Resolve<TitleInChartTextDispatchRoute>(),
				_container.Resolve<SetEntityHandledRoute>()
			});
		}
	}
}
