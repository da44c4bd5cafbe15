/*
 * Provides the routes for non-visual drawing properties, resolved lazily from the container and
 * cached. The mark-as-handled route is given three hyperlink and extension-list element names in
 * the DrawingML a: namespace.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
	internal class NonVisualDrawingPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;
		/// <summary>
		/// These names are handed to the mark-as-handled route only when the list is first built.
		/// Changing them later leaves the cached route unaffected.
		/// </summary>
		private readonly string[] _knownEntities = { "a:hlinkClick", "a:hlinkHover", "a:extLst" };

		public NonVisualDrawingPropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The routes are built on the first call only. Later calls return the same list
			// instance.
			if (_routes == null)
			{
				_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<Parser.NonVisualDrawingPropertiesDispatchRoute>(),
					_container.Resolve<Parser.NonVisualDrawingPropertiesRoute>(),
					_container.Resolve<Parser.HyperlinkOnClickRoute>(),
					_container.Resolve<Parser.MarkEntityAsHandledRoute, string[]>(_knownEntities),
					_container.Resolve<Parser.Field.ComplexFieldBatchRoute>()
				};
			}
			return _routes;
		}
	}
}
