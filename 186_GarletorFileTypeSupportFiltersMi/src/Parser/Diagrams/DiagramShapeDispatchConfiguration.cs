/*
 * Builds the route list used while a diagram shape is dispatched: extent, offset and transform
 * group routes, then DiagramShapeDispatchRoute itself, so a nested shape element is dispatched
 * again with this same list. The list is resolved once and then reused.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramShapeDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public DiagramShapeDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The routes are resolved on the first Routes() call rather than in the constructor
			// because DiagramShapeDispatchRoute is built from this configuration. Later calls
			// return the same cached list.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<DiagramExtentRoute>(),
					_container.Resolve<DiagramOffsetRoute>(),
					_container.Resolve<TransformGroupRoute>(),
					_container.Resolve<DiagramShapeDispatchRoute>()
				};
			}
			return _handlers;

		}
	}
}
