/*
 * Builds the route list that SimpleFieldConfigurationFactory returns when a simple field's main
 * name is not listed in FieldConstants.PlaceholderWithContentExtracted. Compared with
 * SimpleFieldCompleteConfiguration, it adds TextRoute, SimpleFieldExtraFieldContentRoute and
 * ComplexFieldDispatchRoute, and it lacks the tracked-change, content-control and ruby routes.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Container = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
	/// <summary>
	/// This configuration is used when there is no need to extract the content from hte SIMPLE FIELD
	/// </summary>
	internal class SimpleFieldBasicConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public SimpleFieldBasicConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The early return keeps one cached list per instance, so only the first call goes to
			// the container.
			if (_routes != null) return _routes;
			
			// ComplexFieldDispatchRoute sits before the simple-field batch, content and dispatch
			// routes, which close the list in that order.
			_routes = new List<IRoute<Entity>>
					  {
						  _container.Resolve<SetEntityHandledRoute>(),
						  _container.Resolve<TextRunRoute>(),
						  _container.Resolve<TextRoute>(),
						  _container.Resolve<TableRunStatusCollectorRoute>(),
						  _container.Resolve<SimpleFieldExtraFieldContentRoute>(),
						  _container.Resolve<ComplexFieldDispatchRoute>(),
						  _container.Resolve<SimpleFieldBatchRoute>(),
						  _container.Resolve<SimpleFieldContentRoute>(),
						  _container.Resolve<SimpleFieldDispatchRoute>()
					  };

			return _routes;

		}
	}
}
