/*
 * Supplies the routes that dispatch the contents of a slide layout's txBody element: the text-body
 * route itself and the text list styles route, in that order.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
	internal class SlideLayoutTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public SlideLayoutTextBodyDispatchConfiguration
		(
			Container container
		)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list is built on the first call and then cached. Resolving here rather than in
			// the constructor means SlideLayoutTextBodyDispatchRoute, which takes this
			// configuration as a constructor argument, is resolved only after this object exists.
			return _handlers ?? (
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<SlideLayoutTextBodyDispatchRoute>(),
					_container.Resolve<TextListStylesDispatchRoute>()
				});
		}
	}
}
