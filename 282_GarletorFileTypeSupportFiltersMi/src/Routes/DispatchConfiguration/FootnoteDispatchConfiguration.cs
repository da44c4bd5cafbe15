/*
 * Builds the ordered list of route handlers used inside a footnote, resolved from the container.
 * The list ends with MarkEntityAsHandledRoute, which is resolved with a fixed array of
 * WordprocessingML entity names. The list is built on the first call to Routes and then cached, so
 * every later caller of this configuration gets the same route instances.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration
{
    internal class FootnoteDispatchConfiguration : IDispatchRoutesConfiguration
    {
        private readonly Container _container;
        private List<Action<Entity>> _routes;
        /// <summary>
        /// Entity names passed to the container when resolving MarkEntityAsHandledRoute. They cover
        /// revision and move markers, custom XML range markers, permissions, bookmarks, comment
        /// ranges and content parts. Table and StructuredDocumentTag are listed here as well as
        /// having their own routes earlier in the list.
        /// </summary>
        private readonly string[] _footnoteContent = {
               WordmlConstants.Entities.AlternateChunk,
               WordmlConstants.Entities.Bookmark,
               WordmlConstants.Entities.BookmarkEnd,
               WordmlConstants.Entities.CommentRangeStart,
               WordmlConstants.Entities.CommentRangeEnd,
               WordmlConstants.Entities.ContentPart,
               WordmlConstants.Entities.CustomXml,
               WordmlConstants.Entities.CustomXmlConflictDelRangeStart, WordmlConstants.Entities.CustomXmlConflictDelRangeEnd,
               WordmlConstants.Entities.CustomXmlConflictInsRangeStart, WordmlConstants.Entities.CustomXmlConflictInsRangeEnd,
               WordmlConstants.Entities.CustomXmlDeletionRangeStart, WordmlConstants.Entities.CustomXmlDeletionRangeEnd,
               WordmlConstants.Entities.CustomXmlInsertRangeStart, WordmlConstants.Entities.CustomXmlInsertRangeEnd,
               WordmlConstants.Entities.CustomXmlMoveFromRangeStart, WordmlConstants.Entities.CustomXmlMoveFromRangeEnd,
               WordmlConstants.Entities.CustomXmlMoveToRangeStart, WordmlConstants.Entities.CustomXmlMoveToRangeEnd,
               WordmlConstants.Entities.Deletion,
               WordmlConstants.Entities.Insert,
               WordmlConstants.Entities.MoveFrom,
               WordmlConstants.Entities.MoveFromRangeStart, WordmlConstants.Entities.MoveFromRangeEnd,
               WordmlConstants.Entities.MoveToRangeStart,  WordmlConstants.Entities.MoveToRangeEnd,
               WordmlConstants.Entities.MoveTo,
               WordmlConstants.Entities.PermissionEnd,
               WordmlConstants.Entities.PermissionStart,
               WordmlConstants.Entities.ProofErrorAnchor,
               WordmlConstants.Entities.StructuredDocumentTag,
               WordmlConstants.Entities.ConflictDeletion,
               WordmlConstants.Entities.ConflictInsert,
               WordmlConstants.Entities.Table
               };


        /// <summary>
        /// The constructor only stores the container; no route is resolved until Routes is first
        /// called.
        /// </summary>
        public FootnoteDispatchConfiguration(Container container)
        {
            _container = container;
        }

        public List<Action<Entity>> Routes()
        {
            // The null-coalescing assignment means the container is queried only on the first
            // call. Later calls return the cached list, so routes registered in the container
            // after that point are not picked up.
            return _routes ??
                   (_routes =
                   new List<Action<Entity>>
                       {
                           _container.Resolve<FootnoteDispatchRoute>().Handle,
                           _container.Resolve<TableDispatchRoute>().Handle,
                           _container.Resolve<StructuredDocumentTagDispatchRoute>().Handle,
                           _container.Resolve<StructuredDocumentTagRoute>().Handle,
                           _container.Resolve<ParagraphDispatchRoute>().Handle,
                           _container.Resolve<ParagraphRoute>().Handle,
                           _container.Resolve<FootnoteRoute>().Handle,
                           _container.Resolve<CommentRangeRoute>().Handle,
                           _container.Resolve<BookmarkRoute>().Handle,
                           _container.Resolve<MarkEntityAsHandledRoute, string[]>(_footnoteContent).Handle
                       });
        }
    }
}
