/*
 * Reacts to a processed paragraph unit in the Word parser by tidying note formatting and attaching
 * comment markers to that unit. Handle first runs the endnote and footnote cleanup when tracked
 * formatting exists, then stops if comments are extracted for translation. Otherwise it flushes
 * pending comment reference ids into the paragraph through the comment consumer. It then either
 * creates the comment whose range began outside the paragraph or adds a marker for each active
 * comment. All comment state lives in the shared CommentParserContext, which these steps read and
 * clear in turn.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class ParagraphUnitProcessedRoute : IRoute<ParagraphUnitProcessed>
    {
        private readonly DocxParserContext _context;
        private readonly CommentParserContext _commentContext;
        private readonly FormattingContext _formattingContext;
        private readonly CommentMarkerConsumer _commentMarkerConsumer;
        private readonly CreateDrarovexCommentConsumer _drarovexCommentConsumer;
        private readonly EndnoteFormattingCleanupConsumer _endnoteFormattingCleanup;
        private readonly FootnoteFormattingCleanupConsumer _footnoteFormattingCleanup;

        public ParagraphUnitProcessedRoute(
            DocxParserContext context, 
            CommentParserContext commentContext,
            FormattingContext formattingContext,
            CommentMarkerConsumer commentMarkerConsumer,
            CreateDrarovexCommentConsumer drarovexCommentConsumer, 
            EndnoteFormattingCleanupConsumer endnoteFormattingCleanup, 
            FootnoteFormattingCleanupConsumer footnoteFormattingCleanup)
        {
            _context = context;
            _commentContext = commentContext;
            _formattingContext = formattingContext;
            _commentMarkerConsumer = commentMarkerConsumer;
            _drarovexCommentConsumer = drarovexCommentConsumer;
            _endnoteFormattingCleanup = endnoteFormattingCleanup;
            _footnoteFormattingCleanup = footnoteFormattingCleanup;
        }

        public bool CanHandle(ParagraphUnitProcessed paragraphUnitProcessed)
        {
            // Structure units and units whose default context carries DefaultTextParagraph
            // metadata are declined; every other processed paragraph unit reaches Handle.
            if (paragraphUnitProcessed.ParagraphUnit.IsStructure ||
                paragraphUnitProcessed.ParagraphUnit.DefaultContextContainsMetadata("DefaultTextParagraph"))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitProcessed paragraphUnitProcessed)
        {
            // Cleanup runs only when tracked content formatting was recorded, endnotes before
            // footnotes, and it comes before the early return below so it still applies when
            // comments are extracted for translation.
            if (_formattingContext.HasTrackedContentFormatting)
            {
                _endnoteFormattingCleanup.Consume(paragraphUnitProcessed.ParagraphUnit);
                _footnoteFormattingCleanup.Consume(paragraphUnitProcessed.ParagraphUnit);
            }

            var extractCommentsForTranslation = _context.CommonSettings.ExtractCommentsForTranslation;
            if (extractCommentsForTranslation)
            {
                return;
            }
            
            var currentCommentReferenceId = _commentContext.CurrentCommentReferenceId;
            CreateCommentMarker(currentCommentReferenceId, paragraphUnitProcessed.ParagraphUnit);

            // When the comment range started before this paragraph, only that comment is created
            // from CommentId, and the active-comment markers are skipped for this unit.
            if (_commentContext.CommentRangeStartIsOutsideParagraph)
            {
                _drarovexCommentConsumer.Consume(_commentContext.CommentId, true);
                return;
            }

            var activeComments = _commentContext.GetActiveComments();
            if (!activeComments.Any())
            {
                return;
            }

            AddActiveCommentMarker(activeComments);
        }

        private void CreateCommentMarker(string currentCommentReferenceId, IParagraphUnit paragraphUnit)
        {
            // Pending reference ids are flushed only when all paragraphs are closed, a current
            // reference id is set, and it is not the case that the id has a known range while the
            // pending list is empty; otherwise nothing is emitted and the pending list is kept as
            // is.
            if (!_commentContext.AllParagraphsAreClosed())
            {
                return;
            }

            if (string.IsNullOrEmpty(currentCommentReferenceId))
            {
                return;
            }

            if (_commentContext.ExistsCommentRangeId(currentCommentReferenceId) && !_commentContext.CommentReferenceIds.Any())
            {
                return;
            }

            foreach (var referenceId in _commentContext.CommentReferenceIds)
            {
                AddCommentMarkerInParagraph(paragraphUnit, referenceId); 
            }
            
            // Cleared after the loop rather than inside it, so enumeration runs over a stable list
            // and the same ids are not emitted again for a later paragraph unit.
            _commentContext.CommentReferenceIds.Clear();
        }

        private void AddCommentMarkerInParagraph(IParagraphUnit paragraphUnit, string referenceId)
        {
            // The consumer runs before the container is read, so CurrentContainer is whatever it
            // left current; if that is markup data it is detached from its parent and appended to
            // the paragraph source. The container is exited even when the cast fails, then the
            // comment and the current reference id are cleared.
            _drarovexCommentConsumer.Consume(referenceId, true);
            var markupData = _context.CurrentContainer as IAbstractMarkupData;
            if (markupData != null)
            {
                markupData.RemoveFromParent();
                paragraphUnit.Source.Add(markupData);
            }
            _context.ExitCurrentContainer();
            _commentContext.RemoveComment(referenceId);
            _commentContext.ResetCurrentCommentReferenceId();
        }

        private void AddActiveCommentMarker(IEnumerable<ICommentProperties> activeComments)
        {
            foreach (var ac in activeComments)
            {
                _commentMarkerConsumer.Consume(ac);
            }
        }
    }
}
