using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Readers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    /// <summary>
    /// Routes applied to children of a table.
    /// </summary>
    internal class TableDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;

        private List<Action<Entity>> _routes;

        /// <summary>
        /// Element names accepted and skipped inside a table; it includes grid, table properties,
        /// style, width, look and rows, which have no route of their own here.
        /// </summary>
        private readonly string[] _knownEntities =
        {
            //w namespace
            "w:bookmarkEnd",

            //w namespace
            "w:bookmarkStart",

            //w namespace
            "w:commentRangeEnd",

            //w namespace
            "w:commentRangeStart",

            //w namespace
            "w:contentPart",

            //w14 namespace
            "w14:customXmlConflictDelRangeEnd",

            //w14 namespace
            "w14:customXmlConflictDelRangeStart",

            //w14 namespace
            "w14:customXmlConflictInsRangeEnd",

            //w14 namespace
            "w14:customXmlConflictInsRangeStart",

            //w namespace
            "w:customXmlMoveFromRangeEnd",

            //w namespace
            "w:customXmlMoveFromRangeStart",

            //w namespace
            "w:customXmlMoveToRangeEnd",

            //w namespace
            "w:customXmlMoveToRangeStart",

            //w namespace
            "w:customXml",

            //w namespace
            "w:del",

            //w namespace
            "w:ins",

            //w namespace
            "w:moveFromRangeEnd",

            //w namespace
            "w:moveFromRangeStart",

            //w namespace
            "w:moveFrom",

            //w namespace
            "w:moveToRangeEnd",

            //w namespace
            "w:moveToRangeStart",

            //w namespace
            "w:moveTo",

            //w namespace
            "w:permEnd",

            //w namespace
            "w:permStart",

            //w namespace
            "w:proofErr",

            //w14 namespace
            "w14:conflictDel",

            //w14 namespace
            "w14:conflictIns",

            //w namespace
            "w:sdt",

            //w namespace
            "w:tblGrid",

            //w namespace
            "w:tblPr",

            //w namespace
            "w:tr",

            //w namespace
            "w:tblStyle",

            //w namespace
            "w:tblW",

            //w namespace
            "w:tblLook",

            //w namespace
            "w:gridCol",

            //w namespace
            "w:tcW"
        };

        public TableDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // Built once on first call; later calls return the same list.
            if (_routes == null)
            {
                // The row route comes first so rows are processed before the known-names route
                // marks "w:tr"; comment ranges and bookmarks also run before it. The table route
                // is last.
                _routes = new List<Action<Entity>>
                {
                    _container.Resolve<TableRowDispatchRoute>().Handle,
                    _container.Resolve<CommentRangeRoute>().Handle,
                    _container.Resolve<BookmarkRoute>().Handle,
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities).Handle,
                    _container.Resolve<TableDispatchRoute>().Handle
                };
            }
            return _routes;
        }
    }
}
