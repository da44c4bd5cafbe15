/*
 * Supplies the routes that dispatch the block-level content of a header: paragraphs, content
 * controls, tracked changes, tables, comment ranges, bookmarks and permissions. The eleven routes
 * are resolved from the container on the first Routes call and cached. The last one is built with
 * this class's array of element names, which is passed to the container together with the route
 * type.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class HeaderDispatchConfiguration : Core.Routes.DispatchConfiguration.IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;

        /// <summary>
        /// Holds 28 qualified element names, each with its w: prefix, for the final route in the
        /// list. They include range markers for bookmarks, comments, custom XML and moves, plus
        /// w:del, w:ins, w:sdt and w:proofErr.
        /// </summary>
        private readonly string[] _headerContent = {
            "w:altChunk",
            "w:bookmarkStart",
            "w:bookmarkEnd",
            "w:commentRangeStart",
            "w:commentRangeEnd",
            "w:customXml",
            "w:customXmlDelRangeStart",
            "w:customXmlDelRangeEnd",
            "w:customXmlInsRangeStart",
            "w:customXmlInsRangeEnd",
            "w:customXmlMoveFromRangeStart",
            "w:customXmlMoveFromRangeEnd",
            "w:customXmlMoveToRangeStart",
            "w:customXmlMoveToRangeEnd",
            "w:del",
            "w:ins",
            "w:moveFrom",
            "w:moveFromRangeStart",
            "w:moveFromRangeEnd",
            "w:moveTo",
            "w:moveToRangeStart",
            "w:moveToRangeEnd",
            "w:oMath",
            "w:oMathPara",
            "w:permStart",
            "w:permEnd",
			"w:proofErr",
            "w:sdt",
        };

        public HeaderDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Construction runs only while the cache is empty, so the element-name array is handed
            // to the container once per instance.
            if (_routes == null)
            {
                // Ten of the eleven entries are resolved by type alone. The last,
                // MarkEntityAsHandledRoute, is resolved with _headerContent supplied as an extra
                // argument to Resolve.
                _routes = new List<IRoute<Entity>>
                {
                    _container.Resolve<ParagraphDispatchRoute>(),
                    _container.Resolve<ParagraphRoute>(),
                    _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                    _container.Resolve<StructuredDocumentTagRoute>(),
                    _container.Resolve<CustomTrackChangesRoute>(),
                    _container.Resolve<TableDispatchRoute>(),
                    _container.Resolve<TableRoute>(),
                    _container.Resolve<CommentRangeRoute>(),
                    _container.Resolve<BookmarkRoute>(),
                    _container.Resolve<PermissionRoute>(),
                    _container.Resolve<MarkEntityAsHandledRoute, string[]>(_headerContent),
                };
            }

            return _routes;
        }
    }
}
