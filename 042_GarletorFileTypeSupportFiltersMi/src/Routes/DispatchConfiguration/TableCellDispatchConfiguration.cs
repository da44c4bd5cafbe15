/*
 * Supplies the routes used when the content inside a Word table cell is dispatched. It resolves
 * each route from the container on the first Routes() call and hands back the cached list on later
 * calls. The _knownEntities array is passed to the container when MarkEntityAsHandledRoute is
 * resolved. The list mixes content routes (paragraphs, content controls, tables) with
 * cell-property handling.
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
    internal class TableCellDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Used only inside Routes(). Nothing is resolved in the constructor, so the container's
        /// registrations need only be complete by the first Routes() call.
        /// </summary>
        private readonly Container _container;
        /// <summary>
        /// Null until Routes() first runs. After that it holds the one list every later call
        /// returns, so a change a caller makes to that list stays in it.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;
        /// <summary>
        /// WordprocessingML element names, written with their w: or w14: prefix, given to
        /// MarkEntityAsHandledRoute. Besides the content and tracking markers shared with the other
        /// configurations, this cell list adds the cell-property names w:tcPr, w:tcW, w:tcBorders
        /// and w:tcMar. Some names, such as w:p and w:sdt, also have dedicated routes below.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            "w:altChunk",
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
            "w:customXmlDelRangeEnd",
            "w:customXmlDelRangeStart",
            "w:customXmlInsRangeEnd",
            "w:customXmlInsRangeStart",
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
            "w:p",
            "w:permEnd",
            "w:permStart",
            "w:proofErr",
            "w14:conflictDel",
            "w14:conflictIns",
            "w:sdt",
            "w:tcPr",
            "w:tcW",
            "w:tcBorders",
            "w:tcMar"
        };

        public TableCellDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // The ?? assignment builds and stores the list once, so the container is queried only
            // on the first call. The list keeps the order written here, ending with
            // TableCellPropertiesCollectorRoute. It includes TableCellDispatchRoute and
            // TableDispatchRoute, so cell and table markup met inside a cell also has routes.
            return _routes ?? (_routes = new List<IRoute<MarkupReader.Entity>>
            {
                _container.Resolve<ParagraphDispatchRoute>(),
                _container.Resolve<ParagraphRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                _container.Resolve<TableCellDispatchRoute>(),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<TableDispatchRoute>(),
                _container.Resolve<TableRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<TableCellPropertiesCollectorRoute>(),
            });
        }
    }
}
