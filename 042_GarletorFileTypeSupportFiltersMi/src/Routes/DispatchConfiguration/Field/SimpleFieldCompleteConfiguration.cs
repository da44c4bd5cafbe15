/*
 * Builds the route list that SimpleFieldConfigurationFactory returns when the field's main name is
 * found in FieldConstants.PlaceholderWithContentExtracted. Besides text runs and the table status
 * collector, it has routes for deleted and inserted run content, custom track changes, structured
 * document tags (content controls) and ruby tags. It ends with the same three simple-field routes
 * as the basic configuration. The list is resolved once and cached.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Container = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
	internal class SimpleFieldCompleteConfiguration:IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public SimpleFieldCompleteConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_routes == null)
			{
				// Blank lines group the list into three parts: entity handling with revision and
				// content-control routes, then run-level routes, then the simple-field batch,
				// content and dispatch routes. Several dispatch routes sit directly before their
				// matching route, for example DeletedRunContentDispatchRoute before
				// DeletedRunContentRoute and TextRunDispatchRoute before TextRunRoute.
				_routes =new List<IRoute<Entity>>()
				        {
				            _container.Resolve<SetEntityHandledRoute>(),
				            _container.Resolve<DeletedRunContentDispatchRoute>(),
				            _container.Resolve<DeletedRunContentRoute>(),
				            _container.Resolve<CustomTrackChangesRoute>(),
				            _container.Resolve<InsertedRunContentDispatchRoute>(),
				            _container.Resolve<InsertedRunContentRoute>(),
				            _container.Resolve<StructuredDocumentTagDispatchRoute>(),
				            _container.Resolve<StructuredDocumentTagRoute>(),

				            _container.Resolve<TextRunDispatchRoute>(),
				            _container.Resolve<TextRunRoute>(),
				            _container.Resolve<RubyTagDispatchRoute>(),
				            _container.Resolve<TableRunStatusCollectorRoute>(),

				            _container.Resolve<SimpleFieldBatchRoute>(),
				            _container.Resolve<SimpleFieldContentRoute>(),
				            _container.Resolve<SimpleFieldDispatchRoute>()
				        };


			}

			return _routes;
		}
	}
}
