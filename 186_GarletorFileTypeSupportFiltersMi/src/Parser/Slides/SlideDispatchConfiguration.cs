/*
 * Gives the routes used while a slide part is active, covering the slide element itself, the shape
 * tree, shapes, graphic frames, pictures, groups and alternate content. On the first call to
 * Routes, the twelve routes are resolved from the container and cached, and later calls return the
 * same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal class SlideDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public SlideDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_handlers == null)
			{
				// SlideDispatchRoute, which activates this configuration, is itself in the list.
				// Resolving it inside the constructor would need this object before it exists, and
				// deferring resolution to this point avoids that.
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<SlideDispatchRoute>(),
					_container.Resolve<SlideRoute>(),
					_container.Resolve<ShapeTreeRoute>(),
					_container.Resolve<ShapeRoute>(),
					_container.Resolve<ShapeDispatchRoute>(),
					_container.Resolve<GraphicFrameRoute>(),
					_container.Resolve<GraphicFrameDispatchRoute>(),
					_container.Resolve<PictureRoute>(),
					_container.Resolve<PictureDispatchRoute>(),
					_container.Resolve<GroupRoute>(),
					_container.Resolve<GroupDispatchRoute>(),
					_container.Resolve<AlternateContentDispatchRoute>()
				};
			}

			// Callers get the cached list itself, so any change they make to it shows up in every
			// later call.
			return _handlers;
		}
	}
}
