/*
 * Assembles the handlers for body content: paragraph, table, comment-range, bookmark,
 * tracked-range and structured-document-tag routes, then a MarkEntityAsHandledRoute fed with
 * _bodyContent, and the body dispatch route last. Handlers are resolved from the container once,
 * on the first Routes call, and the cached list is returned from then on.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
	// Routes for /document/body/[ "w: altChunk" | "w: bookmarkEnd" | "w:bookmarkStart" | "w:commentRangeEnd" |
	// "w:commentRangeStart" | "w:customXml" | "w:p" | "w:permStart" | "w:permEnd" | "w:proofErr" |
	// "sdt" | "sectPr" | "tbl" ]
	internal class BodyDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		/// <summary>
		/// Null until Routes first runs, then the list every call returns.
		/// </summary>
		private List<Action<Entity>> _routes;

		#region Route content
		/// <summary>
		/// Names passed to the MarkEntityAsHandledRoute resolve call, mixing w and w14 prefixes.
		/// w:p is not listed. w:tbl, w:sdt and the bookmark and comment-range tags are listed,
		/// although dedicated routes for them also appear in Routes.
		/// </summary>
		private readonly string[] _bodyContent = { "w:altChunk", "w:bookmarkStart", "w:bookmarkEnd", "w:commentRangeStart", "w:commentRangeEnd", "w:contentPart", "w14:conflictDel", "w14:conflictIns", "w:customXml", "w14:customXmlConflictDeleletionRangeStart", "w14:customXmlConflictDeleletionRangeEnd", "w14:customXmlConflictInsertionRangeStart", "w14:customXmlConflictInsertionRangeEnd", "w:customXmlDelRangeStart", "w:customXmlDelRangeEnd", "w:customXmlInsRangeStart", "w:customXmlInsRangeEnd", "w:customXmlMoveFromRangeStart", "w:customXmlMoveFromRangeEnd", "w:customXmlMoveToRangeStart", "w:customXmlMoveToRangeEnd", "w:del", "w:ins", "w:moveFromRangeStart", "w:moveFromRangeEnd", "w:moveToRangeStart", "w:moveToRangeEnd", "w:moveTo", "w:oMath", "w:oMathPara", "w:permStart", "w:permEnd", "w:proofErr", "w:sdt", "w:sectPr", "w:tbl" };
		#endregion

        public BodyDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Route order follows this initializer: the four tracked-range routes sit between the
            // bookmark route and the structured-document-tag routes.
            return _routes ?? (_routes = new List<Action<Entity>>() { 
				_container.Resolve<ParagraphDispatchRoute>().Handle,
                _container.Resolve<ParagraphRoute>().Handle,
                _container.Resolve<TableDispatchRoute>().Handle,
                _container.Resolve<CommentRangeRoute>().Handle,
                _container.Resolve<BookmarkRoute>().Handle,
				_container.Resolve<DeletedRangeStartRoute>().Handle,
				_container.Resolve<DeletedRangeEndRoute>().Handle,
				_container.Resolve<InsertedRangeStartRoute>().Handle,
				_container.Resolve<InsertedRangeEndRoute>().Handle,
				_container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
				_container.Resolve<StructuredDocumentTagRoute>().Handle,
				_container.Resolve<MarkEntityAsHandledRoute, string[]>(_bodyContent).Handle,
				_container.Resolve<BodyDispatchRoute>().Handle
            });
        }

    }
}
