/*
 * Defines the ordered routes for the content of a structured document tag, among them routes for
 * runs, tracked insertions and deletions, tables, paragraphs, hyperlinks, fields, equations and
 * nested tags. The container given to the constructor is kept until Routes is first called. That
 * call resolves every route in the order listed and caches the list in _routes, and later calls
 * hand back the cached list without touching the container again.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.ContentControls
{
	internal class StructuredDocumentTagContentDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Null until the first Routes call; once set it is never replaced.
		/// </summary>
		private List<IRoute<Entity>> _routes;

		public StructuredDocumentTagContentDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			return _routes ??
				   (_routes =
					   new List<IRoute<Entity>>
					   {
						   _container.Resolve<DeletedRunContentDispatchRoute>(),
						   _container.Resolve<DeletedRunContentRoute>(),
						   _container.Resolve<InsertedRunContentDispatchRoute>(),
						   _container.Resolve<InsertedRunContentRoute>(),
						   _container.Resolve<CustomTrackChangesRoute>(),
						   _container.Resolve<TextRunDispatchRoute>(),
						   _container.Resolve<TextRunRoute>(),
						   _container.Resolve<RubyTagDispatchRoute>(),
						   _container.Resolve<TableRunStatusCollectorRoute>(),
						   _container.Resolve<TableRowDispatchRoute>(),
						   _container.Resolve<TableCellDispatchRoute>(),
						   _container.Resolve<MarkEntityAsHandledRoute, string[]>(CommonWordConstants.ParagraphContent),
						   _container.Resolve<ParagraphDispatchRoute>(),
						   _container.Resolve<BookmarkRoute>(),
						   _container.Resolve<ParagraphRoute>(),
						   _container.Resolve<StructuredDocumentTagContentDispatchRoute>(), // Recursion!!
						   _container.Resolve<StructuredDocumentTagContentRoute>(),

						   _container.Resolve<StructuredDocumentTagDispatchRoute>(), // Recursion!!
						   _container.Resolve<StructuredDocumentTagRoute>(),
						   _container.Resolve<TableDispatchRoute>(),
						   _container.Resolve<TableRoute>(),
						   _container.Resolve<HyperlinkRoute>(),
						   _container.Resolve<CommentRangeRoute>(),
						   _container.Resolve<SimpleFieldDispatchRoute>(),
						   _container.Resolve<OfficeMathParagraphDispatchRoute>(),
						   _container.Resolve<OfficeMathParagraphRoute>(),
						   _container.Resolve<OfficeMathDispatchRoute>(),
						   _container.Resolve<OfficeMathRoute>(),
						   _container.Resolve<PermissionRoute>()
					   });
		}
	}
}
