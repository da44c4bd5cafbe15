/*
 * Builds, once per instance, the handler list for a diagram property set: a style dispatch route,
 * a route given one fixed element name, and the property set's own dispatch route.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Logic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
	internal class DiagramPropertySetDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// The single name passed to MarkEntityAsHandledRoute at resolve time.
		/// </summary>
		private static readonly string[] KnownEntities =
		{
			"dgm:presLayoutVariables"
		};

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DiagramPropertySetDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// The style route comes first and the property set's own dispatch route last; the list
			// is cached after this first build.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DiagramStyleDispatchRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
				_container.Resolve<DiagramPropertySetDispatchRoute>().Handle
			});
		}
	}
}
