/*
 * Builds, once per instance, the handler list for drawing run properties. It holds a formatting
 * route, a route given the shared formatting element names, and the run properties route with its
 * dispatch route.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Logic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML
{
	internal class DrawingRunPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		/// <summary>
		/// Assigns the array reference held by DrawingFormattingConstants instead of declaring
		/// names here, so both fields point at the same array.
		/// </summary>
		private static readonly string[] KnownEntities = DrawingFormattingConstants.KnownEntities;

		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public DrawingRunPropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// The formatting and named-element routes come before the run properties pair; the
			// list is cached after the first call.
			return _routes ?? (_routes = new List<Action<Entity>>
			{
				_container.Resolve<DrawingFormattingRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(KnownEntities).Handle,
				_container.Resolve<DrawingRunPropertiesRoute>().Handle,
				_container.Resolve<DrawingRunPropertiesDispatchRoute>().Handle
			});
		}
	}
}
