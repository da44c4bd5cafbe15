/*
 * Sets up routes for a DrawingML shape: the shape-properties dispatch route and a route given
 * dsp:spPr as its known name, then the shape and shape dispatch routes.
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

	internal class DrawingShapeDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public DrawingShapeDispatchConfiguration(Container container)
		{
			_container = container;
		}

		private static readonly string[] KnownEntities = new[]
		{
			"dsp:spPr"
		};

		/// <summary>
		/// This order differs from DrawingShapeTreeDispatchConfiguration, which puts the shape
		/// dispatch route first. The list is built once per instance and cached in _routes.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
			{
				_container.Resolve<DrawingShapePropertiesDispatchRoute>(),
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
				_container.Resolve<DrawingShapeRoute>(),
				_container.Resolve<DrawingShapeDispatchRoute>(),
			});
		}
	}
}
