/*
 * Supplies the route list for the children of a Word table row. It is built from the container
 * when Routes() is first called and kept for later calls. TableCellDispatchRoute sits alongside
 * content-control, comment-range, bookmark and tracked-change routes, and the _knownEntities names
 * go to MarkEntityAsHandledRoute.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;

using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class TableRowDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Read only by Routes(), so a failed Resolve shows up on the first Routes() call rather
        /// than at construction.
        /// </summary>
        private readonly Container _container;
        /// <summary>
        /// Null until first use, then the single list returned by every call.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;
        /// <summary>
        /// Names passed to MarkEntityAsHandledRoute. Of these configurations, only this row list
        /// contains w:tc, w:tblPrEx and w:trPr. It lists w:tc even though TableCellDispatchRoute is
        /// also present.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            "w:bookmarkEnd",
            "w:bookmarkStart",
            "w:commentRangeEnd",
            "w:commentRangeStart",
            "w:contentPart",
            "w:customXml",
            "w14:customXmlConflictDelRangeEnd",
            "w14:customXmlConflictDelRangeStart",
            "w14:customXmlConflictInsRangeEnd",
            "w14:customXmlConflictInsRangeStart",
            "w:customXmlMoveFromRangeEnd",
            "w:customXmlMoveFromRangeStart",
            "w:customXmlMoveToRangeEnd",
            "w:customXmlMoveToRangeStart",
            "w:del",
            "w:ins",
            "w:moveFromRangeEnd",
            "w:moveFromRangeStart",
            "w:moveFrom",
            "w:moveToRangeEnd",
            "w:moveToRangeStart",
            "w:moveTo",
            "w:permEnd",
            "w:permStart",
            "w:proofErr",
            "w14:conflictDel",
            "w14:conflictIns",
            "w:sdt",
            "w:tc",
            "w:tblPrEx",
            "w:trPr"
        };

        /// <summary>
        /// Stores the container only. No route is resolved here.
        /// </summary>
        public TableRowDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // Unlike the other configurations, this one resolves StructuredDocumentTagRoute before
            // StructuredDocumentTagDispatchRoute, and the list keeps that order. It has no
            // paragraph or table routes, only TableRowDispatchRoute for its own element kind.
            return _routes ?? (_routes = new List<IRoute<MarkupReader.Entity>>
            {
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<TableCellDispatchRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                _container.Resolve<TableRowDispatchRoute>(),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<CustomTrackChangesRoute>()
            });
        }
    }
}
