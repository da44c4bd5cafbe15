/*
 * Builds, once per instance, the ordered list of Entity handlers for a diagram point by resolving
 * seven routes from the container. The routes cover the point itself, its property set, text body,
 * extension list and shape properties.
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
	internal class DiagramPointDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// Names given to MarkEntityAsHandledRoute when it is resolved. That route sits second to
		/// last, so the point's own dispatch route comes after it.
		/// </summary>
		private static readonly string[] KnownEntities =
		{
			"dgm:spPr", "dgm:extLst"
		};

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DiagramPointDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// Routes are resolved only while _routes is null; after that the same list is
			// returned.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DiagramPointRoute>().Handle,
				_container.Resolve<DiagramPropertySetDispatchRoute>().Handle,
				_container.Resolve<DiagramTextBodyDispatchRoute>().Handle,
				_container.Resolve<DiagramPointExtensionListDispatchRoute>().Handle,
				_container.Resolve<DiagramShapePropertiesDispatchRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
				_container.Resolve<DiagramPointDispatchRoute>().Handle
			});
		}
	}
}
