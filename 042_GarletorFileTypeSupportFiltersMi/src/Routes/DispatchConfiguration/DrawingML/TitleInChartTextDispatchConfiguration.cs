/*
 * Lists routes for chart title text: the title-text dispatch route, the chart text-paragraph route
 * and its dispatch route, then SetEntityHandledRoute. The list is built on first use.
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

	internal class TitleInChartTextDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public TitleInChartTextDispatchConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// TitleInChartTextDispatchRoute comes first here and also appears in
		/// TitleInChartDispatchConfiguration. The cached _handlers list is returned on every later
		/// call.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<TitleInChartTextDispatchRoute>(),
				_container.Resolve<ChartTextParagraphRoute>(),
				_container.Resolve<ChartTextParagraphDispatchRoute>(),
				_container.Resolve<SetEntityHandledRoute>()
			});
		}
	}
}
