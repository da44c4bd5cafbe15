/*
 * Lists four handlers for alternate-content fallback dispatch: the picture routes first, then the
 * fallback dispatch route and the fallback route. All are resolved from the container on the first
 * Routes call.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
	internal class AlternateContentFallbackDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<Action<Entity>> _routes;

		public AlternateContentFallbackDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<Action<Entity>> Routes()
		{
			// The ?? assignment caches the list, so the container is asked only once per instance
			// and must already resolve all four route types at that point.
			return _routes ?? (_routes = new List<Action<Entity>>()
			{
				_container.Resolve<PictureDispatchRoute>().Handle,
				_container.Resolve<OldPictureDispatchRoute>().Handle,
				_container.Resolve<AlternateContentFallbackDispatchRoute>().Handle,
				_container.Resolve<AlternateContentFallbackRoute>().Handle
			});
		}
	}
}
