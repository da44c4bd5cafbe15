/*
 * Supplies the routes active inside a diagram text element: scope tracking,
 * DiagramTextStoringDispatchRoute again for nested dgm:t elements, storage of point entities, and
 * hyperlinks found within the text.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramTextStoringDispatchConfiguration :  IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public DiagramTextStoringDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The Resolve calls wait for the first Routes() call because
			// DiagramTextStoringDispatchRoute is itself built from this configuration. Every later
			// call returns the same cached list.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<ScopeContextRoute>(),
					_container.Resolve<DiagramTextStoringDispatchRoute>(),
					_container.Resolve<StoreDiagramPointEntitiesRoute>(),
					_container.Resolve<HyperlinkInsideDiagramTextRoute>(),
				};
			}
			return _handlers;

		}
	}
}
