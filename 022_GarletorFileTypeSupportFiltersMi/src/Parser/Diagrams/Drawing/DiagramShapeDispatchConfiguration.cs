/*
 * Supplies the routes active inside a diagram shape: the shape dispatch route, the shape route,
 * and the transform group route with its dispatch route. The list is resolved from the container
 * on the first Routes call and reused after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramShapeDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<MarkupReader.Entity>> _handlers;

		public DiagramShapeDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<MarkupReader.Entity>> Routes()
		{
			// Later calls return the same list, so any change a caller makes to it persists.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<MarkupReader.Entity>>()
				{
					_container.Resolve<DiagramShapeDispatchRoute>(),
					_container.Resolve<DiagramShapeRoute>(),
					_container.Resolve<TransformGroupRoute>(),
					_container.Resolve<TransformGroupDispatchRoute>(),
				};
			}

			return _handlers;
		}
	}
}
