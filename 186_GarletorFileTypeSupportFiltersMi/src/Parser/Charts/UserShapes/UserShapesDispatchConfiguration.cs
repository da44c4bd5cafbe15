/*
 * Lists the routes used inside a chart user-shapes drawing. Shapes, pictures and groups each get a
 * route and a dispatch route, and alternate content gets one dispatch route. The list is resolved
 * from the container on the first Routes call, and the same instance is returned afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal class UserShapesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public UserShapesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Resolution waits until the first request, so these routes only need to be registered
			// by the time markup is dispatched.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<ShapeRoute>(),
					_container.Resolve<ShapeDispatchRoute>(),
					_container.Resolve<PictureRoute>(),
					_container.Resolve<PictureDispatchRoute>(),
					_container.Resolve<GroupRoute>(),
					_container.Resolve<GroupDispatchRoute>(),
					_container.Resolve<AlternateContentDispatchRoute>()
				};
			}
			return _handlers;
		}
	}
}
