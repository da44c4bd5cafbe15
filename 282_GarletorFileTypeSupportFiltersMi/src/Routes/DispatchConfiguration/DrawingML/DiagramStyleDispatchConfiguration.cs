/*
 * Builds, once per instance, the handler list for a diagram style element. It uses a font
 * reference route, a route given three fixed element names, and the style's own dispatch route.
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
	internal class DiagramStyleDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// Passed to MarkEntityAsHandledRoute when it is resolved; the static array is shared by
		/// all instances.
		/// </summary>
		private static readonly string[] KnownEntities =
		{
			"dgm:effectRef", "dgm:fillRef", "dgm:lnRef"
		};

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DiagramStyleDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// Resolved once on the first call and cached in _routes for every later call.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DrawingFontReferenceRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
				_container.Resolve<DiagramStyleDispatchRoute>().Handle
			});
		}
	}
}
