using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges
{
    /// <summary>
    /// This service is implemented with the goal to handle the Comments that appears in the TrackChanges Containers
    /// A temporary closing/opening of the comment container would let us close container like deleted content.
    /// </summary>
    class TrackChangesService
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly DocxParserContext _docxParserContext;

        public TrackChangesService(EntityScopeContext entityScopeContext, DocxParserContext docxParserContext)
        {
            _entityScopeContext = entityScopeContext;
            _docxParserContext = docxParserContext;
        }

        /// <summary>
        /// Returns true if "ApplyTrackChangesBeforeOpening" setting is enabled and is inside deleted content (including nested ones)
        /// </summary>
        public bool IsInsideApplicableDeletedContent()
        {
            // Both conditions must hold; with the setting off, deleted content never triggers the
            // close and reopen of comments.
            return _docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening && IsInsideDeleteContent();
        }

        /// <summary>
        /// Check if is inside deleted content (including nested ones)
        /// </summary>
        private bool IsInsideDeleteContent()
        {
            return _entityScopeContext.GetLastTrackChangesScope().IsDeletedContent();
        }

        /// <summary>
        /// Clones the comments that are in the set of comments that are open and close.
        /// Stores the clone (the just closed comment) in a stack
        /// Returns a stack that contains the just closed comments
        /// </summary>
        public Stack<ICommentMarker> CloseAndAccumulateComments()
        {
            // Pushing while exiting leaves the outermost comment on top, so popping the stack
            // reopens the comments in their original nesting order.
            var currentlyOpenedAndClosedComments = new Stack<ICommentMarker>();
            while (true)
            {
                // Stops at the first container that is not a comment marker, so only the unbroken
                // run of comments directly enclosing the current position is closed.
                if (!(_docxParserContext.CurrentContainer is ICommentMarker currentContainerAsCommentMarker))
                {
                    break;
                }
                // A clone is kept because the original container is exited below; clearing it
                // means the reopened comment starts without the content already written before the
                // deleted part.
                var clonedComment = currentContainerAsCommentMarker.Clone() as ICommentMarker;
                if (clonedComment != null)
                {
                    clonedComment.Clear();
                }
                // A null clone is still pushed, so the stack always holds one entry per exited
                // container.
                currentlyOpenedAndClosedComments.Push(clonedComment);
                _docxParserContext.ExitCurrentContainer();
            }
            return currentlyOpenedAndClosedComments;
        }

        /// <summary>
        /// Reopen the given comments
        /// For each comment on the stack it will be opened and add to the deeper level.
        /// </summary>
        /// <param name="comments"></param>
        public void OpenComments(Stack<ICommentMarker> comments)
        {
            // Empties the stack passed in, so the same stack cannot reopen the comments twice.
            while (comments.Count > 0)
            {
                var comment = comments.Pop();
                _docxParserContext.AddContainerAndSetAsCurrentContainer(comment);
            }
        }
    }
}
