/*
 * Defines the route set for the inside of sldLayoutIdLst: the list's own dispatch route and the
 * route that records each sldLayoutId. The list is resolved from the container on the first Routes
 * call, and the same instance is returned afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class SlideLayoutsListDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public SlideLayoutsListDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_handlers == null)
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<SlideLayoutsListDispatchRoute>(),
					_container.Resolve<SlideLayoutIdRoute>()
				};

			return _handlers;
		}
	}
}
