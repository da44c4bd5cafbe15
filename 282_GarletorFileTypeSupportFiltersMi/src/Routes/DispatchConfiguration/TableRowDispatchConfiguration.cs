/*
 * Supplies the ordered handler delegates for the children of a table row. It resolves each route
 * from the shared container on the first call to Routes() and caches the resulting list for every
 * later call. Content controls, cells, comment ranges, bookmarks and nested row dispatch each have
 * a route, and a fixed array of element names is handed to the marker route when it is resolved.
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
    internal class TableRowDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Element names as prefix:localName in the w and w14 prefixes. It includes w:tc, w:sdt,
        /// w:tblPrEx and w:trPr, and is passed only to MarkEntityAsHandledRoute.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            //w namespace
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

            //w14 namespace
            "w14:conflictDel",

            //w14 namespace
            "w14:conflictIns",
            "w:sdt",

            //w namespace
            "w:tc",

            //w namespace
            "w:tblPrEx",

            //w namespace
            "w:trPr"
        };

        public TableRowDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            if (_routes == null)
            {
                // Unlike the cell and text box lists, StructuredDocumentTagRoute is placed before
                // StructuredDocumentTagDispatchRoute here. Keep that in mind when inserting new
                // routes, since the list order is the order in which callers receive the handlers.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<StructuredDocumentTagRoute>().Handle,
                    _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                    _container.Resolve<TableCellDispatchRoute>().Handle,
                    _container.Resolve<CommentRangeRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                    _container.Resolve<TableRowDispatchRoute>().Handle,
                    _container.Resolve<BookmarkRoute>().Handle
                };
            }
            return _routes;
        }
    }
}
