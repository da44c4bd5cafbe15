/*
 * Gives the route list for DrawingML run-properties markup. It reuses the shared known-entity list
 * from WordDrawingFormattingConstants rather than a local one.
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

	using Constants;

	internal class DrawingRunPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public DrawingRunPropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		/// <summary>
		/// Only the array reference is copied, so this field and
		/// WordDrawingFormattingConstants.KnownEntities are the same array; changing elements
		/// through either is visible through both.
		/// </summary>
		private static readonly string[] KnownEntities = WordDrawingFormattingConstants.KnownEntities;

		/// <summary>
		/// The formatting route precedes the known-entity route, which precedes the run-properties
		/// routes. The list is resolved on the first call and cached.
		/// </summary>
		public List<IRoute<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<IRoute<Entity>>
			{
				_container.Resolve<DrawingFormattingRoute>(),
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities),
				_container.Resolve<DrawingRunPropertiesRoute>(),
				_container.Resolve<DrawingRunPropertiesDispatchRoute>()
			});
		}
	}
}
