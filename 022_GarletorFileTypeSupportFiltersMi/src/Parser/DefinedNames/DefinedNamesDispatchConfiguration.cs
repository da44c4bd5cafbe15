/*
 * Supplies the routes used inside a definedNames element. They are resolved from the container on
 * the first request and cached in _handlers for later calls.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames
{
	internal class DefinedNamesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public DefinedNamesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The list places the dispatch route first, then the route that starts each defined
			// name, then the route that fills it from content.
			return _handlers ??= new List<IRoute<Entity>>
			{
				_container.Resolve<DefinedNamesDispatchRoute>(),
				_container.Resolve<DefinedNameRoute>(),
				_container.Resolve<DefinedNameContentRoute>()
			};
		}
	}
}
