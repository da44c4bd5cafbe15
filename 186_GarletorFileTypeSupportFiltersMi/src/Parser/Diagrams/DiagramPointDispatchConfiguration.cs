/*
 * Lists the routes active inside a dgm:pt element. They handle point start and end, cNvPr
 * alternative text, text storing and its dispatch, click hyperlinks, and nested dgm:pt elements.
 * The list is resolved from the container on the first call, cached and returned unchanged
 * afterwards.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using System.Collections.Generic;

	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Routes.DispatchConfiguration;

	internal class DiagramPointDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public DiagramPointDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{

					_container.Resolve<DiagramPointRoute>(),

					_container.Resolve<DiagramNonVisualPropertiesRoute>(), // cNvPr
					_container.Resolve<DiagramTextStoringRoute>(),
					_container.Resolve<DiagramTextStoringDispatchRoute>(),
					_container.Resolve<DiagramHyperlinkRoute>(), // hlinkClick
					_container.Resolve<DiagramPointDispatchRoute>() // dgm:pt - nested
				};
			}

			return _handlers;
		}
	}
}
