/*
 * Builds, once per instance, the handler list for a diagram text body. It holds the drawing
 * paragraph route and dispatch route, a route given two fixed element names, and the text body's
 * own dispatch route.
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
	internal class DiagramTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// The two names passed to MarkEntityAsHandledRoute at resolve time.
		/// </summary>
		private static readonly string[] KnownEntities =
		{
			"dgm:bodyPr", "dgm:lstStyle"
		};

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DiagramTextBodyDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// The paragraph routes come before the named-element route; the built list is cached
			// for later calls.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DrawingParagraphRoute>().Handle,
				_container.Resolve<DrawingParagraphDispatchRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
				_container.Resolve<DiagramTextBodyDispatchRoute>().Handle
			});
		}
	}
}
