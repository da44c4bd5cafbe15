/*
 * Provides routes for DrawingML shape properties: a 2D transform dispatch route, a route given the
 * a:xfrm element name, and the shape-properties dispatch route.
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

	internal class DrawingShapePropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public DrawingShapePropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		private static readonly string[] KnownEntities = new[]
		{
			"a:xfrm",
		};

		/// <summary>
		/// The transform route comes before the a:xfrm entry. The list is resolved from the
		/// container only on the first call and then returned as the same instance.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
			{
				_container.Resolve<Objects2DTransformDispatchRoute>(),
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
				_container.Resolve<DrawingShapePropertiesDispatchRoute>()
			});
		}
	}
}
