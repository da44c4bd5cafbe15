/*
 * Lists the routes for a structured document tag element as a whole. These cover its content
 * dispatch; routes named for title, placeholder, data binding, date, picture, check box, combo box
 * and drop-down list; and routes that save its inner XML and remove empty tags. The container from
 * the constructor is queried only on the first Routes call. The resulting list is cached in
 * _routes and returned on every call after that.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls.StructureDocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls
{
	internal class StructuredDocumentTagDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		public StructuredDocumentTagDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// ListContentControlDispatchRoute and SaveStructuredDocumentTagInnerXmlToContextRoute
			// are resolved here as in ListContentControlDispatchConfiguration. The list ends with
			// the same tag-level dispatch and tag routes that
			// StructuredDocumentTagContentDispatchConfiguration lists.
			return _routes ??
				   (_routes =
					   new List<IRoute<Entity>>
					   {
						   _container.Resolve<StructuredDocumentTagContentDispatchRoute>(),
						   _container.Resolve<StructuredDocumentTagContentRoute>(),
						   _container.Resolve<SdtHiddenAttributeRoute>(),
						   _container.Resolve<TitleRoute>(),
						   _container.Resolve<PlainTextRoute>(),
						   _container.Resolve<SdtPlaceholderNameRoute>(),
						   _container.Resolve<ShowingPlaceholderRoute>(),
						   _container.Resolve<DataBindingRoute>(),
						   _container.Resolve<DateRoute>(),
						   _container.Resolve<PictureStructuredDocumentTagRoute>(),
						   _container.Resolve<CheckBoxStructureDocumentTagRoute>(),
						   _container.Resolve<ComboBoxContentControlRoute>(),
						   _container.Resolve<DropDownListContentControlRoute>(),
						   _container.Resolve<ListContentControlDispatchRoute>(),
						   _container.Resolve<TagRoute>(),
						   _container.Resolve<ContentControlLockingSettingRoute>(),
						   _container.Resolve<SaveStructuredDocumentTagInnerXmlToContextRoute>(),
						   _container.Resolve<RemoveEmptyTagRoute>(),
						   _container.Resolve<StructuredDocumentTagDispatchRoute>(), // Recursion
						   _container.Resolve<StructuredDocumentTagRoute>() // Recursion
					   });
		}
	}
}
