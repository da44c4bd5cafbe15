/*
 * Supplies the routes used inside a diagram drawing element: the drawing dispatch route itself,
 * the shape route and the shape dispatch route. The list is built on the first Routes call, and
 * later calls return the same instance.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramDrawingDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<MarkupReader.Entity>> _handlers;

		public DiagramDrawingDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<MarkupReader.Entity>> Routes()
		{
			// Resolution waits until here because DiagramDrawingDispatchRoute takes this
			// configuration in its constructor.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<MarkupReader.Entity>>()
				{
					_container.Resolve<DiagramDrawingDispatchRoute>(),
					_container.Resolve<DiagramShapeRoute>(),
					_container.Resolve<DiagramShapeDispatchRoute>(),

				};
			}

			return _handlers;
		}
	}
}
