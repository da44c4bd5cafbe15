/*
 * Supplies the route list used when the children of a Word table element are dispatched. Each
 * route is resolved from the container on the first Routes() call, and the same cached list is
 * returned afterwards. Row, nested-table and table-properties routes sit alongside
 * MarkEntityAsHandledRoute, which receives the _knownEntities names.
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
    internal class TableDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Kept for the deferred resolution in Routes(). The constructor does no other work with
        /// it.
        /// </summary>
        private readonly Container _container;
        /// <summary>
        /// Stays null until the first Routes() call and then caches the list, so later calls get
        /// the same instance.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;
        /// <summary>
        /// Element names passed to MarkEntityAsHandledRoute. Unlike the cell and row lists, it
        /// carries the grid names w:tblGrid and w:gridCol plus w:tcW. It has no w:p entry.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            "w:bookmarkEnd",
            "w:bookmarkStart",
            "w:commentRangeEnd",
            "w:commentRangeStart",
            "w:contentPart",
            "w14:customXmlConflictDelRangeEnd",
            "w14:customXmlConflictDelRangeStart",
            "w14:customXmlConflictInsRangeEnd",
            "w14:customXmlConflictInsRangeStart",
            "w:customXmlMoveFromRangeEnd",
            "w:customXmlMoveFromRangeStart",
            "w:customXmlMoveToRangeEnd",
            "w:customXmlMoveToRangeStart",
            "w:customXml",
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
            "w:tblGrid",
            "w:gridCol",
            "w:tcW"
        };

        public TableDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // The ?? assignment runs the Resolve calls only while _routes is null.
            // TableDispatchRoute and TableRoute appear here next to PermissionRoute. Among these
            // five configurations, PermissionRoute is present only here and in the text-box list.
            return _routes ?? (_routes = new List<IRoute<MarkupReader.Entity>>
            {
                _container.Resolve<TableRowDispatchRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                _container.Resolve<TableDispatchRoute>(),
                _container.Resolve<TableRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<TablePropertiesDispatchRoute>(),
                _container.Resolve<TablePropertiesRoute>(),
                _container.Resolve<PermissionRoute>()
            });
        }
    }
}
