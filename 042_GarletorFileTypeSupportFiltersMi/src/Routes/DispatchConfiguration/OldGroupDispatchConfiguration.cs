/*
 * Supplies the routes for legacy grouped drawing content, resolved lazily from the container and
 * cached for later calls. The list covers shape, shape-representation and group routes. The
 * mark-as-handled route receives seventeen known element names.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
	internal class OldGroupDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;
		/// <summary>
		/// VML-style names with the v:, o:, x: and wd: prefixes, passed to the mark-as-handled
		/// route. They are read only when the route list is first built.
		/// </summary>
		private readonly string[] _knownEntities = { "wd:anchorLock", "v:arc", "x:ClientData", "o:clippath",
			"v:curve", "o:diagram", "v:group", "v:image", "v:line", "o:lock",
			"v:oval", "v:polyline", "v:rect", "v:roundrect", "v:shape",
			"v:shapetype", "wd:wrap" };

		public OldGroupDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Routes are resolved in the order listed on the first call only. Later calls return
			// that same list instance.
			if (_routes == null)
			{
				_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<Parser.SetEntityHandledRoute>(),
					_container.Resolve<Parser.OldShapeDispatchRoute>(),
					_container.Resolve<Parser.OldShapeRoute>(),
					_container.Resolve<Parser.OldShapeRepresentationsDispatchRoute>(),
					_container.Resolve<Parser.OldShapeRepresentationsRoute>(),
					_container.Resolve<Parser.MarkEntityAsHandledRoute, string[]>(_knownEntities),
					_container.Resolve<Parser.OldGroupDispatchRoute>(),
					_container.Resolve<Parser.OldGroupRoute>()
				};
			}
			return _routes;
		}
	}
}
