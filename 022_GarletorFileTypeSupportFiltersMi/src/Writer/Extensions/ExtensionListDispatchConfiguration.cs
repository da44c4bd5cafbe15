/*
 * Supplies the routes that are active inside an extLst: the ext route and the extLst route itself.
 * Both are resolved from the container once, on the first call, and then cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Extensions
{
	internal class ExtensionListDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public ExtensionListDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Because ExtensionDispatchRoute is listed here, each ext child of the list switches
			// to its own nested configuration.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			{
				_container.Resolve<ExtensionDispatchRoute>(),
				_container.Resolve<ExtensionListDispatchRoute>(),
			});
		}
	}
}
