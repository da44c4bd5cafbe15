/*
 * Builds the list of handlers for the content of a table cell: paragraphs, content controls,
 * comment ranges, nested cells, bookmarks and nested tables. The list is made once, on the first
 * call to Routes(), from routes resolved through the shared container, and the same list object is
 * returned afterwards. The element names in _knownEntities reach only the marker route, through
 * the container's resolve call that takes a string array.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Readers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class TableCellDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Prefixed element names, mostly w with some w14. Besides property and range marker names,
        /// it includes w:p, w:sdt and w:tbl, whose names correspond to the paragraph, content
        /// control and table routes also in the list. Removing one of them here changes only what
        /// the marker route receives.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            //w namespace
            "w:altChunk",
            "w:bookmarkEnd",
            "w:bookmarkStart",
            "w:commentRangeEnd",
            "w:commentRangeStart",
            "w:contentPart",
            "w:customXml",

            //w14 namespace
            "w14:customXmlConflictDelRangeEnd",

            //w14 namespace
            "w14:customXmlConflictDelRangeStart",

            //w14 namespace
            "w14:customXmlConflictInsRangeEnd",

            //w14 namespace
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

            //w14 namespace
            "w14:conflictDel",

            //w14 namespace
            "w14:conflictIns",
            "w:sdt",
            "w:tbl",
            "w:tcPr",
            "w:tcW"
        };

        public TableCellDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Paragraph routes come first and the table dispatch route last. The marker route
                // sits in the middle, after the comment range route and before the nested cell,
                // bookmark and table routes.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<ParagraphDispatchRoute>().Handle,
                    _container.Resolve<ParagraphRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagRoute>().Handle,
                    _container.Resolve<CommentRangeRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                    _container.Resolve<TableCellDispatchRoute>().Handle,
                    _container.Resolve<BookmarkRoute>().Handle,
                    _container.Resolve<TableDispatchRoute>().Handle
                };
            }
            return _routes;
        }
    }
}
