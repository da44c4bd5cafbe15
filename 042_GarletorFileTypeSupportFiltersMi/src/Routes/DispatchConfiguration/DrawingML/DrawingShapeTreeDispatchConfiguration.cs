/*
 * Assembles routes for a DrawingML shape tree: the shape dispatch and shape routes, a route given
 * dsp:sp as its one known name, and the shape-tree dispatch route last. That shape-tree dispatch
 * route is also listed first in DrawingPersistLayoutDispatchConfiguration.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
	internal class DrawingShapeTreeDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public DrawingShapeTreeDispatchConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// dsp:sp is the only entry here; its dsp:spPr child is listed separately, by
		/// DrawingShapeDispatchConfiguration.
		/// </summary>
		private static readonly string[] KnownEntities = new[]
		{
			"dsp:sp",
	};
		/// <summary>
		/// Resolved once on the first call and cached in _routes for the life of this instance.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<DrawingShapeDispatchRoute>(),
					_container.Resolve<DrawingShapeRoute>(),
					_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
					_container.Resolve<DrawingShapeTreeDispatchRoute>(),
				});
		}
	}
}
