/*
 * Builds, once per instance, the ordered list of Entity handlers for a diagram data model element.
 * It resolves six routes from the container and keeps their Handle methods.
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
	internal class DiagramDataModelDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// These qualified names are given to MarkEntityAsHandledRoute at resolve time. The array
		/// is static, so every instance passes the same one.
		/// </summary>
		private static readonly string[] KnownEntities =
		{
			"dgm:cxnLst", "dgm:background", "dgm:whole", "dgm:extLst"
		};

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DiagramDataModelDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// The ?? assignment resolves routes only on the first call. Later calls return the
			// cached list, with the same route objects, in this order.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DiagramConnectionListDispatchRoute>().Handle,
				_container.Resolve<DiagramPointListDispatchRoute>().Handle,
				_container.Resolve<DiagramPointExtensionListDispatchRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
				_container.Resolve<DiagramDataModelDispatchRoute>().Handle,
				_container.Resolve<DiagramDataModelRoute>().Handle
			});
		}
	}
}
