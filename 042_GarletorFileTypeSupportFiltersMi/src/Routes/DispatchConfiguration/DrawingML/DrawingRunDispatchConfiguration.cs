/*
 * Lists the routes for a DrawingML text run: run-properties routes, the text route, and a route
 * given the run's known child element names. The run's own dispatch and run routes follow, and the
 * list is built once and reused.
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

	internal class DrawingRunDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _routes;

		public DrawingRunDispatchConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Covers run properties, fill and colour choices, the Latin and complex-script font
		/// elements, and the text element a:t.
		/// </summary>
		private static readonly string[] KnownEntities = new[]
		{
			"a:rPr",
			"a:solidFill",
			"a:schemeClr",
			"a:latin",
			"a:cs",
			"a:sysClr",
			"a:srgbClr",
			"a:t",
		};

		/// <summary>
		/// Six routes in a fixed order, with the run routes last; the cached list is returned
		/// unchanged on every call after the first.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
			{
				_container.Resolve<DrawingRunPropertiesRoute>(),
				_container.Resolve<DrawingRunPropertiesDispatchRoute>(),
				_container.Resolve<DrawingTextRoute>(),
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
				_container.Resolve<DrawingRunDispatchRoute>(),
				_container.Resolve<DrawingRunRoute>()
			});
		}
	}
}
