/*
 * Lists the routes used inside a title's tx when it is read through TitleTextDispatchRoute: text
 * list styles and the DrawingML paragraph routes. The list is resolved on the first call and
 * reused afterwards.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class TitleTextDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public TitleTextDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The returned list keeps this order: list styles first, then DrawingParagraphRoute
			// before DrawingParagraphDispatchRoute.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<TextListStylesDispatchRoute>(),
				_container.Resolve<DrawingParagraphRoute>(),
				_container.Resolve<DrawingParagraphDispatchRoute>(),
			});
		}
	}
}
