/*
 * Comment markers are gathered from the active paragraph of each given paragraph unit, searching
 * nested containers depth first, and passed to the comments merging context. The start call goes
 * through SetComplexFieldComments and writes a range start for each comment returned. The end call
 * goes through GetComplexFieldComments and writes range ends with their references, so both calls
 * share the state kept in that context.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    /// <summary>
    /// Comments made on the translatable text of a field cannot be written inside the field's
    /// instruction: their ranges are written around the whole field instead.
    /// </summary>
    internal class CommentMarkerWriterService
    {
        private readonly CommentsMergingContext _commentsMergingContext;
        private readonly CommentRangeWriterService _commentRangeWriterService;
        private readonly ActiveContentParagraphService _activeContentParagraphService;

        public CommentMarkerWriterService(CommentsMergingContext commentsMergingContext, CommentRangeWriterService commentRangeWriterService,
            ActiveContentParagraphService activeContentParagraphService)
        {
            _commentsMergingContext = commentsMergingContext;
            _commentRangeWriterService = commentRangeWriterService;
            _activeContentParagraphService = activeContentParagraphService;
        }

        public virtual void WriteStartOfCommentMarkers(IEnumerable<IParagraphUnit> paragraphUnits)
        {
            // Nothing is written when the context returns no comments for these markers.
            var comments = _commentsMergingContext.SetComplexFieldComments(CommentMarkers(paragraphUnits));
            if (comments.Count > 0)
            {
                _commentRangeWriterService.WriteCommentRangeStartTag(comments);
            }
        }

        public virtual void WriteEndOfCommentMarkers(IEnumerable<IParagraphUnit> paragraphUnits)
        {
            var comments = _commentsMergingContext.GetComplexFieldComments(CommentMarkers(paragraphUnits));
            if (comments.Count > 0)
            {
                _commentRangeWriterService.WriteCommentRangeEnd(comments);
            }
        }

        private List<ICommentMarker> CommentMarkers(IEnumerable<IParagraphUnit> paragraphUnits)
        {
            var markers = new List<ICommentMarker>();
            // A null list is read as empty, and null units inside it are skipped.
            foreach (var paragraphUnit in paragraphUnits ?? Enumerable.Empty<IParagraphUnit>())
            {
                if (paragraphUnit != null)
                {
                    // Only the active paragraph returned by the service is searched; a null result
                    // adds nothing.
                    CollectCommentMarkers(_activeContentParagraphService.GetActiveParagraph(paragraphUnit), markers);
                }
            }

            return markers;
        }

        private static void CollectCommentMarkers(IAbstractMarkupDataContainer container, List<ICommentMarker> markers)
        {
            if (container == null)
            {
                return;
            }

            // Items are visited in order, with children right after their container, so markers
            // keep document order; an item that is both a marker and a container is added and then
            // searched.
            foreach (var item in container)
            {
                if (item is ICommentMarker commentMarker)
                {
                    markers.Add(commentMarker);
                }

                if (item is IAbstractMarkupDataContainer innerContainer)
                {
                    CollectCommentMarkers(innerContainer, markers);
                }
            }
        }
    }
}
