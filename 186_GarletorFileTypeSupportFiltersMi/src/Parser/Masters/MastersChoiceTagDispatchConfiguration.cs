/*
 * Supplies the routes used inside an mc:Choice element on a master: shape, picture, group and
 * graphic-frame routes, each paired with its dispatch route, plus the Choice dispatch route for
 * Choice elements nested within. The list is built from the container on the first Routes call and
 * cached, so every later call returns the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
	internal class MastersChoiceTagDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public MastersChoiceTagDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Resolving lazily lets this object exist before MastersChoiceTagDispatchRoute, whose
			// constructor requires it.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<MasterShapeDispatchRoute>(),
					_container.Resolve<MasterShapeRoute>(),
					_container.Resolve<PictureRoute>(),
					_container.Resolve<PictureDispatchRoute>(),
					_container.Resolve<GroupRoute>(),
					_container.Resolve<GroupDispatchRoute>(),
					_container.Resolve<GraphicFrameRoute>(),
					_container.Resolve<GraphicFrameDispatchRoute>(),
					_container.Resolve<MastersChoiceTagDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
