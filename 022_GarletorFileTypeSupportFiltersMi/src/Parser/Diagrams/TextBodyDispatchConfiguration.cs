/*
 * Supplies the routes active inside a diagram text body. TextBodyRoute handles the body's own
 * start and end, TextBodyDispatchRoute handles nested t elements, and the drawing paragraph route
 * and its dispatch route come from the Drawings namespace. The list is built on the first Routes
 * call, not in the constructor, because TextBodyDispatchRoute takes this configuration in its
 * constructor.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class TextBodyDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<MarkupReader.Entity>> _handlers;

		public TextBodyDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<MarkupReader.Entity>> Routes()
		{
			if (_handlers == null)
			{
				_handlers = new List<IRoute<MarkupReader.Entity>>()
				{
					_container.Resolve<TextBodyRoute>(),
					_container.Resolve<TextBodyDispatchRoute>(),
					_container.Resolve<DrawingParagraphRoute>(),
					_container.Resolve<DrawingParagraphDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
