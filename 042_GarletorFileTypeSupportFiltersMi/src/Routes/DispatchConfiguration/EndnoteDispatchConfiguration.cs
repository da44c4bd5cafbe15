/*
 * Configures routing for the content of a single endnote, with routes for paragraphs, tables,
 * structured document tags, tracked changes, comment ranges and bookmarks. The routes are resolved
 * from the container on the first Routes call and cached in the routes field. The endnote content
 * array holds the w-prefixed element names given to MarkEntityAsHandledRoute, which is the final
 * entry in the list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class EndnoteDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;
        /// <summary>
        /// Twenty-nine names, including "w:p" and "w:sdt", which also have dedicated paragraph and
        /// structured-document-tag routes earlier in the list. The array is passed by reference
        /// when MarkEntityAsHandledRoute is resolved.
        /// </summary>
        private readonly string[] _endnoteContent =
            {
                "w:altChunk",
                "w:bookmarkEnd",
                "w:bookmarkStart",
                "w:commentRangeEnd",
                "w:commentRangeStart",
                "w:customXml",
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
                "w:moveFrom",
                "w:moveFromRangeEnd",
                "w:moveFromRangeStart",
                "w:moveTo",
                "w:moveToRangeEnd",
                "w:moveToRangeStart",
                "w:oMath",
                "w:oMathPara",
                "w:p",
                "w:permStart",
                "w:permEnd",
                "w:proofErr",
                "w:sdt"
            };

        public EndnoteDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // EndnoteDispatchRoute opens the list and EndnoteRoute follows the table routes, so
            // both endnote route types sit alongside the body-content routes. The list is built
            // once per instance, and that same object is returned on every later call.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<EndnoteDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<ParagraphDispatchRoute>(),
                _container.Resolve<ParagraphRoute>(),
                _container.Resolve<TableDispatchRoute>(),
                _container.Resolve<TableRoute>(),
                _container.Resolve<EndnoteRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_endnoteContent)
            });
        }
    }
}
