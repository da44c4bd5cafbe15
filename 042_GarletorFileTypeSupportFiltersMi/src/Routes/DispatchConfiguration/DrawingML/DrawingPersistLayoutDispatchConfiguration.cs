/*
 * Supplies the route list for DrawingML persisted-layout markup. It pairs a shape-tree dispatch
 * route with a route given the single name dsp:spTree, followed by the persist-layout dispatch
 * route itself.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML
{
	using System.Collections.Generic;

	using Core.Infrastructure;
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;
	using Core.Routes.DispatchConfiguration;
	using Parser;
	using Parser.DrawingML;

	internal class DrawingPersistLayoutDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public DrawingPersistLayoutDispatchConfiguration(Container container)
		{
			_container = container;
		}

		private static readonly string[] KnownEntities = new[]
		{
			"dsp:spTree",
		};

		/// <summary>
		/// The list is resolved once and cached. The shape-tree route is placed ahead of the
		/// dsp:spTree entry, and the layout's own dispatch route comes last.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
			{
				_container.Resolve<DrawingShapeTreeDispatchRoute>(),
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
				_container.Resolve<DrawingPersistLayoutDispatchRoute>()
			});
		}
	}
}
