/*
 * Supplies the route list used while dispatching the contents of a shared-string item. The list is
 * built on the first call to Routes and cached, so each route is resolved from the container once
 * per configuration instance. It holds the content route first and the si dispatch route second.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal class SharedStringItemContentDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Stays null until Routes is first called.
		/// </summary>
		private List<IRoute<Entity>> _routes;

		public SharedStringItemContentDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_routes == null)
			{
				_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<SharedStringItemContentRoute>(),
					_container.Resolve<SharedStringItemContentDispatchRoute>()
				};
			}

			return _routes;
		}
	}
}
