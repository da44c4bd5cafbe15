/*
 * Builds the ordered list of routes used to dispatch markup entities inside a footnote, resolving
 * each route from the injected container. The list is created on the first Routes call and cached,
 * so every later call returns the same list instance. The last route is resolved with a fixed
 * array of element names passed as its argument.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
    internal class FootnoteDispatchConfiguration : IDispatchRoutesConfiguration
    {
        /// <summary>
        /// The source of every route instance; routes are resolved from it on the first Routes
        /// call, not at construction.
        /// </summary>
        private readonly Container _container;
        /// <summary>
        /// Null until Routes runs; afterwards it holds the cached list, so any change a caller
        /// makes to that list shows up in every later call.
        /// </summary>
        private List<IRoute<Core.Infrastructure.MarkupReader.Entity>> _routes;

        public FootnoteDispatchConfiguration(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Qualified element names with w: and w14: prefixes, passed as-is to the final route, so
        /// editing this array changes which names that route receives. The field initializer runs
        /// before the constructor body, so the array is ready before Routes can be called.
        /// </summary>
        private readonly string[] _footnoteContent = new[]
        {
            "w:altChunk", "w:bookmarkStart", "w:bookmarkEnd", "w:commentRangeStart", "w:commentRangeEnd",
            "w:contentPart", "w:customXml", "w14:customXmlConflictDelRangeStart", "w14:customXmlConflictDelRangeEnd",
            "w14:customXmlConflictInsRangeStart", "w14:customXmlConflictInsRangeEnd", "w:customXmlDelRangeStart",
            "w:customXmlDelRangeEnd", "w:customXmlInsRangeStart", "w:customXmlInsRangeEnd", "w:customXmlMoveFromRangeStart",
            "w:customXmlMoveFromRangeEnd", "w:customXmlMoveToRangeStart", "w:customXmlMoveToRangeEnd", "w:del", "w:ins",
            "w:moveFrom", "w:moveFromRangeStart", "w:moveFromRangeEnd", "w:moveToRangeStart", "w:moveToRangeEnd",
            "w:moveTo", "w:permEnd", "w:permStart", "w:proofErr", "w:sdt", "w14:conflictDel",
            "w14:conflictIns"
        };

        public List<IRoute<Core.Infrastructure.MarkupReader.Entity>> Routes()
        {
            // The assignment inside ?? runs only while _routes is null, so the container is asked
            // for these routes once, and the entries keep the order written here.
            return _routes ?? (_routes = new List<IRoute<Core.Infrastructure.MarkupReader.Entity>>
            {
                _container.Resolve<FootnoteDispatchRoute>(),
                _container.Resolve<TableDispatchRoute>(),
                _container.Resolve<TableRoute>(),
                _container.Resolve<Parser.ContentControls.StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<Parser.ContentControls.StructuredDocumentTagRoute>(),
                _container.Resolve<Parser.ContentControls.CustomTrackChangesRoute>(),
                _container.Resolve<ParagraphDispatchRoute>(),
                _container.Resolve<ParagraphRoute>(),
                _container.Resolve<FootnoteRoute>(),
                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_footnoteContent)
            });
        }
    }
}
