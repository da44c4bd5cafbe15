using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Saves and restores the parser contexts around content read inside other content. A part
    /// read in the middle of another (its relationships, comments, notes) gets fresh contexts and
    /// leaves those of the part it interrupted as they were. A field or content control inside a
    /// paragraph gets its own illustration ordering (and content control state), whose
    /// illustrations join the enclosing ones when it ends.
    /// </summary>
    internal class NestingContextsService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly ContextInformationParserContext _contextInformationParserContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        private readonly TableParserContext _tableParserContext;
        private readonly ContentControlParserContext _contentControlParserContext;
        private readonly IllustrationParagraphsOrderingContext _illustrationParagraphsOrderingContext;
        private readonly ReferenceContentContext _referenceContentContext;
        private readonly CommentParserContext _commentParserContext;

        public NestingContextsService(DocxParserContext docxParserContext,
            ContextInformationParserContext contextInformationParserContext,
            TrackChangesParserContext trackChangesParserContext,
            TableParserContext tableParserContext,
            ContentControlParserContext contentControlParserContext,
            IllustrationParagraphsOrderingContext illustrationParagraphsOrderingContext,
            ReferenceContentContext referenceContentContext,
            CommentParserContext commentParserContext)
        {
            _docxParserContext = docxParserContext;
            _contextInformationParserContext = contextInformationParserContext;
            _trackChangesParserContext = trackChangesParserContext;
            _tableParserContext = tableParserContext;
            _contentControlParserContext = contentControlParserContext;
            _illustrationParagraphsOrderingContext = illustrationParagraphsOrderingContext;
            _referenceContentContext = referenceContentContext;
            _commentParserContext = commentParserContext;
        }

        /// <summary>
        /// Before a part is read inside another; PopStates must follow it.
        /// </summary>
        public virtual void PushStates()
        {
            _docxParserContext.PushState();
            _contextInformationParserContext.PushState();
            _trackChangesParserContext.PushState();
            _tableParserContext.PushState();
            _contentControlParserContext.PushState();
            _illustrationParagraphsOrderingContext.PushState();
        }

        public virtual void PopStates()
        {
            _illustrationParagraphsOrderingContext.PopState();
            _contentControlParserContext.PopState();
            _tableParserContext.PopState();
            _trackChangesParserContext.PopState();
            _contextInformationParserContext.PopState();
            _docxParserContext.PopState();
        }

        /// <summary>
        /// As PushStates, also for the reference content and the comment being read.
        /// </summary>
        public virtual void PushStatesWithReferenceContextIncludingComments()
        {
            PushStates();
            _referenceContentContext.PushState();
            _commentParserContext.PushState();
        }

        public virtual void PopStatesWithReferenceContextIncludingComments()
        {
            _commentParserContext.PopState();
            _referenceContentContext.PopState();
            PopStates();
        }

        public virtual void PushFieldState()
        {
            _illustrationParagraphsOrderingContext.PushState();
        }

        public virtual void PopAndMergeFieldState()
        {
            PopAndMergeIllustrationPositions();
        }

        public virtual void PushContentControlState()
        {
            _contentControlParserContext.PushState();
            _illustrationParagraphsOrderingContext.PushState();
        }

        public virtual void PopAndMergeContentControlState()
        {
            PopAndMergeIllustrationPositions();
            _contentControlParserContext.PopState();
        }

        private void PopAndMergeIllustrationPositions()
        {
            var innerPositions = _illustrationParagraphsOrderingContext.IllustrationPositions;
            _illustrationParagraphsOrderingContext.PopState();
            _illustrationParagraphsOrderingContext.IllustrationPositions.AddRange(innerPositions);
        }
    }
}
