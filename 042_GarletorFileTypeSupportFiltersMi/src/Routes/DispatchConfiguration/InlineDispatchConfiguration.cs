/*
 * Supplies the inline-entity route list by resolving six route types from a shared container the
 * first time Routes is called. Every later call returns that same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
	internal class InlineDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public InlineDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// A null field means no call has resolved the routes yet. The field is never cleared,
			// so the container is consulted at most once per instance.
			if (_routes == null)
			{
				_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<Parser.SetEntityHandledRoute>(),
					_container.Resolve<Parser.GraphicDispatchRoute>(),
					_container.Resolve<Parser.DocPropertiesDispatchRoute>(),
					_container.Resolve<Parser.DocPropertiesRoute>(),
					_container.Resolve<Parser.InlineDispatchRoute>(),
					_container.Resolve<Parser.Field.ComplexFieldBatchRoute>()
				};
			}
			// The cached instance is returned, not a copy, so any change a caller makes to the
			// list carries over to later calls.
			return _routes;
		}
	}
}
