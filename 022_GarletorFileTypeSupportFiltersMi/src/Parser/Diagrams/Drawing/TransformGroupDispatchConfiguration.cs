/*
 * Supplies the routes used inside an xfrm element. They are resolved from the container on the
 * first call and reused afterwards, because the list is cached in _handlers.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class TransformGroupDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public TransformGroupDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_handlers == null)
			{
				// TransformGroupDispatchRoute is included, and it passes this same configuration
				// type. A nested xfrm element is therefore dispatched the same way, alongside the
				// offset and extent routes.
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<TransformGroupRoute>(),
					_container.Resolve<TransformGroupDispatchRoute>(),
					_container.Resolve<DiagramPointOffsetRoute>(),
					_container.Resolve<DiagramPointExtentRoute>()
				};
			}

			return _handlers;
		}
	}
}
