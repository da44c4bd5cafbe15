/*
 * Supplies the routes used inside a shape's non-visual properties element, in this order:
 * CompatExtensionRoute, DrawingHyperlinkRoute, then DrawingNonVisualPropertiesDispatchRoute. Each
 * route is resolved from the container once, on the first Routes call, and the cached list is
 * returned on every call after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
	internal class DrawingNonVisualPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public DrawingNonVisualPropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			return _handlers ??= new List<IRoute<Entity>>
			{
				_container.Resolve<CompatExtensionRoute>(),
				_container.Resolve<DrawingHyperlinkRoute>(),
				_container.Resolve<DrawingNonVisualPropertiesDispatchRoute>()
			};
		}
	}
}
