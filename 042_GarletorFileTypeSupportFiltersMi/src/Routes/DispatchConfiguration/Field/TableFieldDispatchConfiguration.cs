/*
 * Supplies the routes for a table found inside a field: caption and description, table properties,
 * rows, comment ranges, bookmarks, content controls, a route that marks listed tags as handled,
 * table-field dispatch and custom track changes. Routes resolves the list from the container on
 * first use and caches it for later calls.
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
	internal class TableFieldDispatchConfiguration:IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes;

		/// <summary>
		/// WordprocessingML element names, using the w prefix for the main namespace and w14 for
		/// Word 2010 extensions, passed to MarkEntityAsHandledRoute. Several of them, such as
		/// w:tblPr, w:tr, w:sdt, w:bookmarkStart and w:commentRangeStart, also have dedicated
		/// routes placed earlier in the list.
		/// </summary>
		private readonly string[] _knownEntities =
		{
			"w:bookmarkEnd", "w:bookmarkStart", "w:commentRangeEnd", "w:commentRangeStart",
			"w:contentPart", "w14:customXmlConflictDelRangeEnd",
			"w14:customXmlConflictDelRangeStart", "w14:customXmlConflictInsRangeEnd",
			"w14:customXmlConflictInsRangeStart", "w:customXmlMoveFromRangeEnd",
			"w:customXmlMoveFromRangeStart", "w:customXmlMoveToRangeEnd", "w:customXmlMoveToRangeStart", "w:customXml",
			"w:del", "w:ins", "w:moveFromRangeEnd", "w:moveFromRangeStart", "w:moveFrom",
			"w:moveToRangeEnd", "w:moveToRangeStart", "w:moveTo", "w:permEnd", "w:permStart", "w:proofErr",
			"w14:conflictDel", "w14:conflictIns", "w:sdt", "w:tblGrid", "w:tblPr", "w:tr", "w:tblStyle", "w:tblW",
			"w:tblLook", "w:gridCol", "w:tcW", "w:tblCaption", "w:tblDescription"
		};

		public TableFieldDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			if (_routes == null)
			{
				// MarkEntityAsHandledRoute is the one route resolved with an argument, the
				// _knownEntities array, through the two-type Resolve overload. It sits after the
				// content-control routes and before TableFieldDispatchRoute, and
				// CustomTrackChangesRoute comes last.
				_routes =new List<IRoute<Entity>>()
				         {
				             _container.Resolve<TableCaptionRoute>(),
				             _container.Resolve<TableDescriptionRoute>(),
				             _container.Resolve<TablePropertiesDispatchRoute>(),
				             _container.Resolve<TablePropertiesRoute>(),
				             _container.Resolve<TableRowDispatchRoute>(),
				             _container.Resolve<CommentRangeRoute>(),
				             _container.Resolve<BookmarkRoute>(),
				             _container.Resolve<StructuredDocumentTagDispatchRoute>(),
				             _container.Resolve<StructuredDocumentTagRoute>(),
				             _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
				             _container.Resolve<TableFieldDispatchRoute>(),
				             _container.Resolve<CustomTrackChangesRoute>()
				         };
			}

			return _routes;
		}
	}
}
