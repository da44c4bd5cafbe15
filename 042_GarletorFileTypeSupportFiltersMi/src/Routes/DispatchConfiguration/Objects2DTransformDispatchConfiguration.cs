/*
 * Lazily resolves and caches four routes for 2D-transform objects: object position, set-handled,
 * the transform dispatch route and complex-field batching. No element-name array is involved here.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
	internal class Objects2DTransformDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public Objects2DTransformDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// A null field marks the first call. After that the cached list is returned unchanged,
			// so the container is queried once per instance.
			if (_routes == null)
			{
				_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<Parser.ObjectPositionRoute>(),
					_container.Resolve<Parser.SetEntityHandledRoute>(),
					_container.Resolve<Parser.Objects2DTransformDispatchRoute>(),
					_container.Resolve<Parser.Field.ComplexFieldBatchRoute>()
				};
			}
			return _routes;
		}
	}
}
