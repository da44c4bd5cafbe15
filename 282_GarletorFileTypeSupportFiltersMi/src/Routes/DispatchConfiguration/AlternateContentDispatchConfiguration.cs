/*
 * Builds the ordered list of five route handlers for alternate-content dispatch. Each route type
 * is resolved from the container given at construction.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
	/// <summary>
	/// Configuration of the <see cref="AlternateContentDispatchRoute"/> route
	/// </summary>
	internal class AlternateContentDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Stays null until Routes runs. After that it holds the list every later call returns, so
		/// entries a caller adds or removes persist.
		/// </summary>
		private List<Action<Entity>> _routes;

		public AlternateContentDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// Resolve runs for each route only on this first call.
			return _routes ?? (_routes = new List<Action<Entity>>()
			{
				_container.Resolve<AlternateContentChoiceDispatchRoute>().Handle,
				_container.Resolve<AlternateContentFallbackDispatchRoute>().Handle,
				_container.Resolve<AlternateContentFallbackRoute>().Handle,
				_container.Resolve<AlternateContentDispatchRoute>().Handle,
				_container.Resolve<AlternateContentRoute>().Handle,
			});
		}
	}
}
