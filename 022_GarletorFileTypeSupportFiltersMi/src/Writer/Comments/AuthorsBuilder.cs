/*
 * Maps each commented cell to an Author and gives each distinct author name a sequential id in the
 * order the cells are visited. For each cell, BuildAuthors picks one of three sources. The first
 * is the newest comment marker's author, or a threaded-comment author from the comments context
 * when it contains "tc={". The second is the "Author" context metadata of a comment paragraph
 * extracted for translation. The third is the authorId attribute of the original comment, resolved
 * through the comments context. Every path ends in InserOrUpdateAuthor, which reuses an existing
 * Author when the name matches. Each BuildAuthors call clears and refills, then returns, the same
 * dictionary instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    internal class AuthorsBuilder
    {
        private readonly CommentsContext _commentsContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly ThreadedCommentWriterContext _threadedCommentWriterContext;
        /// <summary>
        /// Keyed by cell; several cells can point at the same Author instance when they share a
        /// name.
        /// </summary>
        private readonly IDictionary<CellReference, Author> _authors;
        /// <summary>
        /// Next id to hand out; reset to 0 on each build, so ids run 0..n-1 over the distinct
        /// names.
        /// </summary>
        private int _authorId;

        public AuthorsBuilder(CommentsContext commentsContext, CommentWriterContext commentWriterContext, ThreadedCommentWriterContext threadedCommentWriterContext)
        {
            _commentsContext = commentsContext;
            _commentWriterContext = commentWriterContext;
            _threadedCommentWriterContext = threadedCommentWriterContext;
            _authors = new Dictionary<CellReference, Author>();
        }

        /// <summary>
        /// The enumeration order decides the ids: cells A1 "Ann", B2 "Bob", C3 "Ann" give A1 id 0,
        /// B2 id 1, and C3 the same Author object as A1.
        /// </summary>
        public IDictionary<CellReference, Author> BuildAuthors(string commentFile, IEnumerable<CellReference> sortedAllCommentsCellReferences)
        {
            _authors.Clear();
            _authorId = 0;
            foreach (var commentCellReference in sortedAllCommentsCellReferences)
            {
                // Markers are used only if the threaded-comment context has not extracted this
                // cell for translation; otherwise the translated-paragraph check decides.
                if (_commentWriterContext.HasCommentMarkers(commentFile, commentCellReference) && !_threadedCommentWriterContext.HasCommentsExtractedForTranslation(commentFile, commentCellReference))
                {
                    ExtractAuthorFromCommentMarker(commentFile, commentCellReference);
                }
                else if (_commentWriterContext.HasCommentsExtractedForTranslation(commentFile, commentCellReference))
                {
                    ExtractAuthorFromCommentExtractedForTranslation(commentFile, commentCellReference);
                }
                else
                {
                    // Neither markers nor extracted text exist, so the author comes from the
                    // comment as originally read.
                    ExtractCommentFromOriginalComments(commentFile, commentCellReference);
                }

            }

            return _authors;
        }

        private void ExtractCommentFromOriginalComments(string commentFile, CellReference commentCellReference)
        {
            var originalComment = _commentsContext.GetOriginalComment(commentFile, commentCellReference);
            // Only the first element's authorId attribute is read; int.Parse throws if the value
            // is not an integer.
            var authorIdValue = originalComment.First().GetAttributeByName("authorId").Value;
            var authorIdAsInt = int.Parse(authorIdValue, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture);
            var commentAuthor = _commentsContext.GetCommentAuthor(authorIdAsInt);
            InserOrUpdateAuthor(commentCellReference, commentAuthor);
        }

        private void ExtractAuthorFromCommentExtractedForTranslation(string commentFile, CellReference commentCellReference)
        {
            var commentParagraph = _commentWriterContext.GetCommentExtractedForTranslation(commentFile, commentCellReference);
            var authorMetadata = commentParagraph.GetDefaultContextMetadata("Author");
            InserOrUpdateAuthor(commentCellReference, authorMetadata);
        }

        private void ExtractAuthorFromCommentMarker(string commentFile, CellReference commentCellReference)
        {
            var commentMarkers = _commentWriterContext.GetCommentMarkers(commentFile, commentCellReference);
            // Despite the name, this is the comment with the latest Date across all markers for
            // the cell; First throws if there are none.
            var firstComment = commentMarkers.SelectMany(cm => cm.Comments.Comments)
                .OrderByDescending(com => com.Date).First();
            var threadedCommentAuthorId = _commentsContext.GetMappingCellReferenceToAuthorId(commentCellReference);
            // The threaded author mapping is consulted only for the file the comments context is
            // currently processing.
            if (threadedCommentAuthorId.HasValue && commentFile == _commentsContext.CurrentCommentFile)
            {
                var commentAuthor = _commentsContext.GetCommentAuthor(threadedCommentAuthorId.Value);
                // Only threaded author strings containing "tc={" are kept; any other value falls
                // back to the marker comment's author.
                if (commentAuthor.Contains("tc={"))
                {
                    InserOrUpdateAuthor(commentCellReference, commentAuthor);
                    return;
                }
            }

            InserOrUpdateAuthor(commentCellReference, firstComment.Author);
        }

        private void InserOrUpdateAuthor(CellReference commentCellReference, string authorName)
        {
            // Linear search by exact name over the authors assigned so far, so each call costs
            // time proportional to the entries already added.
            var authorKey = _authors.FirstOrDefault(key => key.Value.AuthorName == authorName).Value;

            if (authorKey == null)
            {
                // A new name takes the current counter and then advances it, keeping the ids
                // contiguous.
                _authors[commentCellReference] = new Author { AuthorId = _authorId, AuthorName = authorName };
                _authorId++;

                return;
            }

            // A known name shares the existing instance, so its id stays the one assigned on first
            // sight.
            _authors[commentCellReference] = authorKey;
        }
    }
}
