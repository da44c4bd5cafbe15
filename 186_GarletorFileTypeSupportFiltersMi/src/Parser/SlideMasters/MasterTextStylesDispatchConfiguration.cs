/*
 * Supplies the routes used inside a txStyles element: the txStyles dispatch route itself, the
 * master text style route and the DrawingML paragraph-property routes.
 * MasterTextStylesDispatchRoute hands this configuration to the active-dispatch service.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class MasterTextStylesDispatchConfiguration: IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public MasterTextStylesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The routes are resolved from the container only on the first call. Later calls
			// return the same list instance, so changes a caller makes to it persist.
			if (_handlers == null)
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<MasterTextStylesDispatchRoute>(),
					_container.Resolve<MasterTextStyleRoute>(),
					_container.Resolve<DefaultParagraphPropertiesDispatchRoute>(),
					_container.Resolve<ListLevelParagraphPropertiesRoute>(),
					_container.Resolve<ListLevelParagraphPropertiesDispatchRoute>()
				};

			return _handlers;
		}
	}
}
