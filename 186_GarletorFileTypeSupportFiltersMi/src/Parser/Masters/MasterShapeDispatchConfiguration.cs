/*
 * Supplies the routes used while inside a shape element on a master. These are the shape route and
 * shape-dispatch route, routes for non-visual and visual shape properties, and store routes for
 * text bodies and font references, each resolved from the container. The list is built on the
 * first Routes call and kept in _handlers, so every later call returns that same list instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
	internal class MasterShapeDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public MasterShapeDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Resolving here rather than in the constructor lets this configuration exist before
			// MasterShapeDispatchRoute, whose own constructor takes this configuration.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<MasterShapeRoute>(),
					_container.Resolve<MasterShapeDispatchRoute>(),
					_container.Resolve<NonVisualShapePropertiesDispatchRoute>(),
					_container.Resolve<ShapePropertiesDispatchRoute>(),
					_container.Resolve<StoreTextBodyRoute>(),
					_container.Resolve<StoreTextBodyDispatchRoute>(),
					_container.Resolve<StoreFontReferenceRoute>(),
					_container.Resolve<StoreFontReferenceDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
