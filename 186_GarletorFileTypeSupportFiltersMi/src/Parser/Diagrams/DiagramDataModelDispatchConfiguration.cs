/*
 * Supplies the routes used inside a diagram data model element. They cover point start and end,
 * point bodies, alternate content, cxn connections, data model extensions and nested data models.
 * The list is built from the container on the first call and kept in _handlers.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using System.Collections.Generic;

	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Routes.DispatchConfiguration;
	using Drawings;

	internal class DiagramDataModelDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public DiagramDataModelDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Every later call returns the same cached list instance instead of resolving the
			// routes again.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					// dgm:pt
					_container.Resolve<DiagramPointRoute>(),

					// dgm:pt
					_container.Resolve<DiagramPointDispatchRoute>(),

					_container.Resolve<AlternateContentDispatchRoute>(),

					// cxn
					_container.Resolve<DiagramPointConnectionRoute>(),

					_container.Resolve<DataModelExtensionRoute>(),

					// dgm:dataModel - nested
					_container.Resolve<DiagramDataModelDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
