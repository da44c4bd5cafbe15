/*
 * Configures routing for footer content, with routes for paragraphs, structured document tags,
 * tracked changes, tables, comment ranges, bookmarks and permissions. The routes are resolved from
 * the container on the first Routes call and cached afterwards. The footer content array goes to
 * MarkEntityAsHandledRoute when that route is resolved.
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
    internal class FooterDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<IRoute<Entity>> _routes;
        /// <summary>
        /// Twenty-eight names, the same elements as the endnote list except "w:p". Here the range
        /// markers are given start before end.
        /// </summary>
        private readonly string[] _footerContent =
        {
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
            "w:sdt"
        };

        /// <summary>
        /// The container is stored without a null check, so a null value only fails when Routes
        /// first dereferences it.
        /// </summary>
        public FooterDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Paragraph routes come first here, whereas the endnote list opens with its endnote
            // dispatch route. PermissionRoute follows MarkEntityAsHandledRoute and is not part of
            // the endnote configuration.
            return _routes ?? (_routes = new List<IRoute<Entity>>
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
                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_footerContent),
                _container.Resolve<PermissionRoute>()
            });
        }
    }
}
