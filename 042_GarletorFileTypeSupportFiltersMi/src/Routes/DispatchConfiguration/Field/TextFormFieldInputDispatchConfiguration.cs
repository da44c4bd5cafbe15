/*
 * Supplies the ordered routes for a text form field's input data. Routes resolves them from the
 * container on its first call and caches the list, so later calls return that same instance.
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
	internal class TextFormFieldInputDispatchConfiguration:IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public TextFormFieldInputDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_routes == null)
			{
				// TextFormFieldInputDispatchRoute also appears in
				// FormFieldDataDispatchConfiguration. As in that list, SetEntityHandledRoute comes
				// first and ComplexFieldBatchRoute comes last, with the type and default routes
				// placed around the input dispatch route.
				_routes = new List<IRoute<Entity>>()
				          {
				              _container.Resolve<SetEntityHandledRoute>(),
				              _container.Resolve<TextFormFieldTypeRoute>(),
				              _container.Resolve<TextFormFieldInputDispatchRoute>(),
				              _container.Resolve<TextFormFieldDefaultRoute>(),
				              _container.Resolve<ComplexFieldBatchRoute>()
				          };
			}
			return _routes;
		}
	}
}
