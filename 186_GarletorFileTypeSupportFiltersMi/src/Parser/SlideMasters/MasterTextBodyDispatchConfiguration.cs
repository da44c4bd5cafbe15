/*
 * Gives the routes for a master text body: the MasterTextBodyDispatchRoute first, then the
 * TextListStylesDispatchRoute. Both are resolved from the container on the first call to Routes,
 * and that same list instance is returned on every later call.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class MasterTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public MasterTextBodyDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The routes are resolved lazily here, not in the constructor, so the container only
			// needs to provide them by the time the list is first requested.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<MasterTextBodyDispatchRoute>(),
					_container.Resolve<TextListStylesDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
