/*
 * Lists the routes active inside a sldMaster element. These are the master's own start and end
 * routes, the shape-tree, shape, picture, group, graphic-frame and alternate-content routes, the
 * color-scheme map route, and the entry routes for the layout-ID list and text styles.
 * SlideMasterDispatchRoute passes this configuration to the active-dispatch service.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class SlideMasterDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public SlideMasterDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is built once on the first call and cached, so each route is resolved from
			// the container a single time per configuration instance.
			if (_handlers == null)
			{
				// SlideLayoutsListDispatchRoute and MasterTextStylesDispatchRoute open the nested
				// scopes defined in their own configurations.
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<SlideMasterDispatchRoute>(),
					_container.Resolve<SlideMasterRoute>(),
					_container.Resolve<ShapeTreeRoute>(),
					_container.Resolve<MasterShapeDispatchRoute>(),
					_container.Resolve<MasterShapeRoute>(),
					_container.Resolve<PictureRoute>(),
					_container.Resolve<PictureDispatchRoute>(),
					_container.Resolve<GroupRoute>(),
					_container.Resolve<GroupDispatchRoute>(),
					_container.Resolve<GraphicFrameRoute>(),
					_container.Resolve<GraphicFrameDispatchRoute>(),
					_container.Resolve<MastersAlternateContentDispatchRoute>(),
					_container.Resolve<ColorSchemeMapRoute>(),
					_container.Resolve<SlideLayoutsListDispatchRoute>(),
					_container.Resolve<MasterTextStylesDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
