/*
 * Supplies the route list used when text-box content is dispatched. The list is resolved from the
 * container on the first Routes() call and cached after that. It covers the same kinds of body
 * content as a table cell, such as paragraphs, tables and content controls, but has no
 * cell-property names or collector route. The _knownEntities names are handed to
 * MarkEntityAsHandledRoute.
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
    internal class TextBoxContentDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// Kept for the deferred Resolve calls in Routes().
        /// </summary>
        private readonly Container _container;
        /// <summary>
        /// Null before the first Routes() call. Afterwards it holds the cached list that every
        /// caller shares.
        /// </summary>
        private List<IRoute<MarkupReader.Entity>> _routes;
        /// <summary>
        /// Element names for MarkEntityAsHandledRoute. It matches the table cell list entry for
        /// entry, except that the four cell-property names w:tcPr, w:tcW, w:tcBorders and w:tcMar
        /// are absent.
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
            "w:sdt"
        };

        /// <summary>
        /// Only stores the container. Route resolution waits for Routes().
        /// </summary>
        public TextBoxContentDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<MarkupReader.Entity>> Routes()
        {
            // The ?? assignment resolves the routes once. The list ends with
            // TextBoxContentDispatchRoute, the dispatch route for this same content kind, much as
            // the table configurations include TableDispatchRoute. Its PermissionRoute entry is
            // shared only with the table configuration.
            return _routes ?? (_routes = new List<IRoute<MarkupReader.Entity>>
            {
                _container.Resolve<ParagraphDispatchRoute>(),
                _container.Resolve<ParagraphRoute>(),
                _container.Resolve<TableDispatchRoute>(),
                _container.Resolve<TableRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_knownEntities),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<PermissionRoute>(),
                _container.Resolve<TextBoxContentDispatchRoute>()
            });
        }
    }
}
