/*
 * Builds the routes that handle entities inside a diagram point, resolving each one from the
 * container on the first Routes call. The list is then cached, so later calls hand the dispatch
 * service the same route instances.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams
{
	internal class DiagramPointDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		/// <summary>
		/// Null until Routes is first called. After that it is reused for the lifetime of this
		/// configuration.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		public DiagramPointDispatchConfiguration(Container container)
		{
			this._container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_handlers == null)
			{
				// DiagramPointDispatchRoute takes this configuration in its constructor. Resolving
				// routes here, not in the constructor, means the configuration already exists when
				// that route is built.
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<DiagramPointDispatchRoute>(),
					_container.Resolve<DiagramPointRoute>(),
					_container.Resolve<StoreTextBodyRoute>(),
					_container.Resolve<StoreTextBodyDispatchRoute>(),
					_container.Resolve<ExtensionListDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
