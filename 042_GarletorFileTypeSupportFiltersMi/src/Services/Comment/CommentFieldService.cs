/*
 * Writes comment range boundaries into the merged Word output around tag pairs. For a given tag
 * pair it asks the shared CommentsMergingContext which markers open or close there, pulls the
 * comments tied to each marker, and passes non-empty lists to CommentRangeWriterService.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    internal class CommentFieldService
    {
        private readonly CommentsMergingContext _commentsMergingContext;
        private readonly CommentRangeWriterService _commentRangeWriterService;

        public CommentFieldService(
            CommentsMergingContext commentsMergingContext,
            CommentRangeWriterService commentRangeWriterService
        )
        {
            _commentsMergingContext = commentsMergingContext;
            _commentRangeWriterService = commentRangeWriterService;
        }

        public void CloseCommentMarker(ITagPair tagPair)
        {
            IEnumerable<CommentsMergingContext.MarkerWithCloser> markers =
                _commentsMergingContext.GetMarkersToWriteEndFor(tagPair);

            foreach (CommentsMergingContext.MarkerWithCloser marker in markers)
            {
                // ShiftComments returns the comments for this marker, and that list decides
                // whether an end is written. A marker with no comments is still flagged closed but
                // produces no output.
                List<CommentData> comments = _commentsMergingContext.ShiftComments(marker.Marker);

                marker.WasClosed = true;
                // An empty list is skipped so that no range end is emitted without comments to
                // refer to.
                if (comments.Count > 0)
                    _commentRangeWriterService.WriteCommentRangeEnd(comments);
            }
        }

        public void OpenComments(ITagPair tagPair)
        {
            IEnumerable<CommentsMergingContext.MarkerWithCloser> markers =
                _commentsMergingContext.GetMarkersToWriteStartFor(tagPair);

            foreach (CommentsMergingContext.MarkerWithCloser marker in markers)
            {
                // Any marker whose list is empty gets no start tag.
                List<CommentData> comments = _commentsMergingContext.GetCommentsToWriteStartFor(marker.Marker);

                marker.WasClosed = true;
                if (comments.Count > 0)
                {
                    _commentRangeWriterService.WriteCommentRangeStartTag(comments);
                }
            }
        }
    }
}
