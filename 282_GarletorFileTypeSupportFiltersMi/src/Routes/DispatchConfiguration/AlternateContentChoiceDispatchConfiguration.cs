/*
 * Supplies three route handlers, drawing, drawing dispatch and alternate-content choice dispatch,
 * resolved from the shared container. The list is built on the first Routes call and cached, so
 * later calls get the same instance.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
	internal class AlternateContentChoiceDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Null until the first Routes call, then holds the cached list.
		/// </summary>
		private List<Action<Entity>> _routes;

		public AlternateContentChoiceDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			return _routes ?? (_routes = new List<Action<Entity>>()
			{
				_container.Resolve<DrawingRoute>().Handle,
				_container.Resolve<DrawingDispatchRoute>().Handle,
				_container.Resolve<AlternateContentChoiceDispatchRoute>().Handle

			});
		}
	}
}
