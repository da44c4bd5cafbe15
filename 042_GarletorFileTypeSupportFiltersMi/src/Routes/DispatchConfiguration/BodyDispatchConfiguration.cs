/*
 * Assembles the routes for children of a document body. These are paragraph and table routes;
 * routes for comment ranges, bookmarks, custom tracked changes, structured document tags and
 * permissions; then a route that marks a fixed set of body-level element names as handled, with
 * BodyDispatchRoute last. Routes are resolved from the container on the first call to Routes and
 * cached for every later call.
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
    internal class BodyDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        /// <summary>
        /// Null until the first Routes call and never reset afterwards, so the routes resolved then
        /// serve this object for its whole life.
        /// </summary>
        private List<IRoute<Entity>> _routes;

        /// <summary>
        /// Element names passed to MarkEntityAsHandledRoute. Each name includes its prefix, so w:
        /// and w14: forms are separate entries. Range markers are listed as start and end pairs, so
        /// adding one side of a new range usually means adding the other.
        /// </summary>
        private readonly string[] _bodyContent =
        {
            "w:altChunk",

            "w:bookmarkStart",
            "w:bookmarkEnd",

            "w:commentRangeStart",
            "w:commentRangeEnd",

            "w:contentPart",

            "w14:conflictDel",
            "w14:conflictIns",

            "w:customXml",
            "w14:customXmlConflictDeleletionRangeStart",
            "w14:customXmlConflictDeleletionRangeEnd",
            "w14:customXmlConflictInsertionRangeStart",
            "w14:customXmlConflictInsertionRangeEnd",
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

            "w:moveFromRangeStart",
            "w:moveFromRangeEnd",
            "w:moveToRangeStart",
            "w:moveToRangeEnd",
            //MC_WordProcessingGroup moveTo mentioned in spec as sdt child
            "w:moveTo",

            "w:oMath",
            "w:oMathPara",

            "w:permStart",
            "w:permEnd",

            "w:proofErr",

            "w:sdt",
            "w:sectPr",
        };

        public BodyDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<IRoute<Entity>> Routes()
        {
            // Each dispatch route comes directly before its matching route, as with paragraphs,
            // tables and structured document tags. The name-list route sits just before
            // BodyDispatchRoute, which stays the final entry.
            return _routes ?? (_routes = new List<IRoute<Entity>>
            {
                _container.Resolve<ParagraphDispatchRoute>(),
                _container.Resolve<ParagraphRoute>(),

                _container.Resolve<TableDispatchRoute>(),
                _container.Resolve<TableRoute>(),

                _container.Resolve<CommentRangeRoute>(),
                _container.Resolve<BookmarkRoute>(),
                _container.Resolve<CustomTrackChangesRoute>(),
                _container.Resolve<StructuredDocumentTagDispatchRoute>(),
                _container.Resolve<StructuredDocumentTagRoute>(),
                _container.Resolve<PermissionRoute>(),

                _container.Resolve<MarkEntityAsHandledRoute, string[]>(_bodyContent),

                _container.Resolve<BodyDispatchRoute>()
            });
        }
    }
}
