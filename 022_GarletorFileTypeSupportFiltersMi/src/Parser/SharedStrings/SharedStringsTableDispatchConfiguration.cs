/*
 * Supplies the routes active inside the shared-strings table: the item content dispatch route, the
 * item route and the table dispatch route, each resolved from the container. The list is built on
 * the first Routes call, and later calls return that same list object.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings.Containers;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal class SharedStringsTableDispatchConfiguration : IDispatchRoutesConfiguration
	{
		#region Fields

		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		#endregion

		#region Constructors

		public SharedStringsTableDispatchConfiguration(Container container)
		{
			_container = container;
		}

		#endregion

		#region Public Methods

		public List<IRoute<Entity>> Routes()
		{
			// The list is built lazily because SharedStringTableDispatchRoute resolves a new
			// instance of this configuration. Resolving the routes in the constructor would
			// therefore recurse without end.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>()
				{
					_container.Resolve<SharedStringItemContentDispatchRoute>(),
					_container.Resolve<SharedStringItemRoute>(),
					_container.Resolve<SharedStringTableDispatchRoute>()
				};
			}

			return _handlers;
		}

		#endregion
	}
}
