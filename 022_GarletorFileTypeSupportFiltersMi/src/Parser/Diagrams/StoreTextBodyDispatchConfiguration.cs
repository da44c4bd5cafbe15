/*
 * Supplies two routes for storing a diagram text body: a dispatch route for nested diagram t
 * elements, and a route that accepts every entity and stores it in DiagramContext. The list is
 * built once, on the first Routes call, because StoreTextBodyDispatchRoute takes this
 * configuration in its constructor.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class StoreTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<MarkupReader.Entity>> _handlers;

		public StoreTextBodyDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<MarkupReader.Entity>> Routes()
		{
			if (_handlers == null)
			{
				_handlers = new List<IRoute<MarkupReader.Entity>>()
				{
					_container.Resolve<StoreTextBodyDispatchRoute>(),
					_container.Resolve<StoreTextBodyEntitiesRoute>()
				};
			}

			return _handlers;
		}
	}
}
