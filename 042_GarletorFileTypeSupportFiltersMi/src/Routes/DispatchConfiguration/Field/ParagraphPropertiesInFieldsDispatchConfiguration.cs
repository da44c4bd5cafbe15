/*
 * Supplies the routes for paragraph properties met inside fields: complex-field batching,
 * paragraph style, removal of empty tags, saving the properties' inner XML to the context, and a
 * dispatch route. Routes resolves them from the container once and caches the list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ExtendedRoutes;
using Container = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
	internal class ParagraphPropertiesInFieldsDispatchConfiguration:IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public ParagraphPropertiesInFieldsDispatchConfiguration(Container container)
		{
			_container =  container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_routes == null)
			{
				// Unlike the form-field, text-input and simple-field configurations, this list has
				// no SetEntityHandledRoute and starts with ComplexFieldBatchRoute. The inner XML
				// is saved to the context before the dispatch route's place in the order.
				_routes =new List<IRoute<Entity>>()
				         {
				             _container.Resolve<ComplexFieldBatchRoute>(),
				             _container.Resolve<ParagraphStyleRoute>(),
				             _container.Resolve<RemoveEmptyTagRoute>(),
				             _container.Resolve<SaveParagraphPropertiesInnerXmlToContextRoute>(),
				             _container.Resolve<ParagraphPropertiesInFieldsDispatchRoute>()
				         };
			}

			return _routes;
		}
	}
}
