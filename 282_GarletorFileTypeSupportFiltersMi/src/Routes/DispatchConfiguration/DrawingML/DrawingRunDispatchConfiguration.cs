/*
 * Builds, once per instance, the six-entry handler list for a drawing run. It holds the run
 * properties route and dispatch route, a text route, a route given eight fixed element names, then
 * the run's dispatch route and run route.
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
	internal class DrawingRunDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// Eight a:-prefixed names passed to MarkEntityAsHandledRoute at resolve time; the array is
		/// shared by all instances.
		/// </summary>
		private static readonly string[] KnownEntities =
		{
			"a:rPr", "a:solidFill", "a:schemeClr", "a:latin", "a:cs", "a:sysClr", "a:srgbClr", "a:t"
		};

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DrawingRunDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// Resolved only on the first call, then returned from _routes.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DrawingRunPropertiesRoute>().Handle,
				_container.Resolve<DrawingRunPropertiesDispatchRoute>().Handle,
				_container.Resolve<DrawingTextRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
				_container.Resolve<DrawingRunDispatchRoute>().Handle,
				_container.Resolve<DrawingRunRoute>().Handle
			});
		}
	}
}
