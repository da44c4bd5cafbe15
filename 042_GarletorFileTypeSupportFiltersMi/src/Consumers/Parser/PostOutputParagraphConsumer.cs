/*
 * Sets up and tears down the parser state around a paragraph, and on closing it emits any pending
 * comment. A start tag saves the formatting state and makes the paragraph-with-children the
 * current container. The end tag undoes these in reverse order after the comment step. The comment
 * step uses the shared CommentParserContext, and the comment is produced only once all tracked
 * paragraphs are closed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class PostOutputParagraphConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly CommentParserContext _commentContext;
        private readonly StructureParagraphUnitForCommentConsumer _structureParagraphUnitForCommentConsumer;

        public PostOutputParagraphConsumer(DocxParserContext docxParserContext,
            CommentParserContext commentContext,
            StructureParagraphUnitForCommentConsumer structureParagraphUnitForCommentConsumer)
        {
            _docxParserContext = docxParserContext;
            _commentContext = commentContext;
            _structureParagraphUnitForCommentConsumer = structureParagraphUnitForCommentConsumer;
        }

        public virtual void Consume(Entity entity)
        {
            PostOutputProcesses(entity);
        }

        private void PostOutputProcesses(Entity entity)
        {
            if (entity.EntityType == EntityType.StartTag)
            {
                // The push here is matched by the pop on the end tag, so nested paragraphs each
                // restore the formatting that was in effect before them.
                _docxParserContext.PushFormattingState();
                _docxParserContext.SetParagraphWithChildrenAsCurrentContainer();
            }
            if (entity.EntityType == EntityType.EndTag)
            {
                // The comment is emitted while this paragraph is still the current container,
                // before it is exited and the formatting is popped.
                DisplayCommentIfExists();
                _docxParserContext.ExitParagraphCurrentContainer();
                _docxParserContext.PopFormattingState();
            }
        }

        /// <summary>
        /// Does nothing until the comment context reports all paragraphs closed and a comment
        /// reference id is pending. The structure consumer then receives that id, but only when
        /// comment extraction is enabled in the common settings.
        /// </summary>
        private void DisplayCommentIfExists()
        {
            if (!_commentContext.AllParagraphsAreClosed())
            {
                return;
            }
            string commentReferenceId = _commentContext.CurrentCommentReferenceId;
            if (string.IsNullOrEmpty(commentReferenceId))
            {
                return;
            }
            // The id is reset before the settings check, so it is cleared even when extraction is
            // off, and a later paragraph end does not emit the same comment again.
            _commentContext.ResetCurrentCommentReferenceId();
            if (_docxParserContext.CommonSettings.ExtractCommentsForTranslation)
            {
                _structureParagraphUnitForCommentConsumer.Consume(commentReferenceId);
            }
        }
    }
}
