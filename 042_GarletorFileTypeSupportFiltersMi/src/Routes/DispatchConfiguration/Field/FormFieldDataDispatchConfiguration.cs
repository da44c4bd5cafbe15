/*
 * Supplies the ordered routes used for a form field's data: marking the entity handled, form-field
 * dispatch, help-key and status-bar text, text-input dispatch, the enabled flag, drop-down list
 * dispatch and complex-field batching. Routes resolves the whole list from the container on its
 * first call and caches it, so later calls return that same list.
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
	internal class FormFieldDataDispatchConfiguration:IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Null until the first Routes call. After that it holds the shared list, so a caller that
		/// edits the returned list changes what later calls see.
		/// </summary>
		private List<IRoute<Entity>> _routes;

		public FormFieldDataDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_routes == null)
			{
				// The order written here is the order callers receive. SetEntityHandledRoute leads
				// and ComplexFieldBatchRoute closes the list.
				_routes = new List<IRoute<Entity>>()
				          {
				              _container.Resolve<SetEntityHandledRoute>(),
				              _container.Resolve<FormFieldDispatchRoute>(),
				              _container.Resolve<HelpKeyTextRoute>(),
				              _container.Resolve<StatusBarTextRoute>(),
				              _container.Resolve<TextFormFieldInputDispatchRoute>(),
				              _container.Resolve<EnabledRoute>(),
				              _container.Resolve<DropDownListFormFieldDispatchRoute>(),
				              _container.Resolve<ComplexFieldBatchRoute>()
				          };
			}
			return _routes;
		}
	}
}
