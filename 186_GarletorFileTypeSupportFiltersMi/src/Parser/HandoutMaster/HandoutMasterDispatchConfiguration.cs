/*
 * Supplies the routes used while a handout master element is dispatched: the master itself, its
 * shape tree, shapes, pictures, groups, graphic frames and alternate content.
 * HandoutMasterDispatchRoute passes this configuration to ActiveDispatchRoutesService together
 * with the element's entity type.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal class HandoutMasterDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Null until the first Routes call, which builds it; every later call returns the same
		/// list.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		public HandoutMasterDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Routes are resolved here, not in the constructor, because HandoutMasterDispatchRoute
			// is one of the entries and is itself built with this configuration. Resolving it
			// during construction would re-enter this configuration's own factory.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				                  {
				                      _container.Resolve<HandoutMasterDispatchRoute>(),
				                      _container.Resolve<HandoutMasterRoute>(),
				                      _container.Resolve<ShapeTreeRoute>(),
				                      _container.Resolve<HandoutMasterShapeRoute>(),
				                      _container.Resolve<HandoutMasterShapeDispatchRoute>(),
				                      _container.Resolve<PictureRoute>(),
				                      _container.Resolve<PictureDispatchRoute>(),
				                      _container.Resolve<GroupRoute>(),
				                      _container.Resolve<GroupDispatchRoute>(),
				                      _container.Resolve<GraphicFrameRoute>(),
				                      _container.Resolve<GraphicFrameDispatchRoute>(),
				                      _container.Resolve<AlternateContentDispatchRoute>()
				                  };
			}
			return _handlers;
		}
	}
}
