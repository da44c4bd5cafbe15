/*
 * Builds, on first use, the route list for drawing content: DiagramShapeRoute,
 * DiagramShapeDispatchRoute and DrawingDispatchRoute itself.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DrawingDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public DrawingDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Both shape routes match sp elements, and the one that records the shape by modelId
			// is listed first. Resolving here rather than in the constructor keeps
			// DrawingDispatchRoute, which needs this configuration, out of construction.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<DiagramShapeRoute>(),
					_container.Resolve<DiagramShapeDispatchRoute>(),
					_container.Resolve<DrawingDispatchRoute>()
				};
			}
			return _handlers;

		}
	}
}
