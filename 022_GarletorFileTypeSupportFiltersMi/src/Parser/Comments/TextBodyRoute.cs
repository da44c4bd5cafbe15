/*
 * Handles a comment's text element in two steps. On the start tag it creates a fresh container and
 * starts a new comment item in CommentTextContext. On any other entity it builds a formatted
 * container from the collected comment and outputs it as a paragraph unit. Output happens only
 * when comment extraction is enabled and the comment is not flagged as a fallback for a threaded
 * comment, a flag that TextRoute sets while storing text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class TextBodyRoute : IRoute<Entity>
    {
        private readonly CommentTextContext _commentTextContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly CommentParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly ExcelParserContext _excelParserContext;
        private readonly CommentContainerBuilder _commentContainerBuilder;

        public TextBodyRoute(
            CommentTextContext commentTextContext,
            GarletorFrameworkService garletorFrameworkService,
            CommentParagraphUnitOutputService paragraphUnitOutputService,
            ExcelParserContext excelParserContext,
            CommentContainerBuilder commentContainerBuilder)
        {
            _commentTextContext = commentTextContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _excelParserContext = excelParserContext;
            _commentContainerBuilder = commentContainerBuilder;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("text"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Each start tag prepares new text with a new container and adds a new comment item
            // before any runs arrive. Returning here leaves the output step for the closing
            // entity.
            if (entity.IsStartTag())
            {
                var commentContainer = _garletorFrameworkService.CreateContainer();
                _commentTextContext.PrepareNewText(commentContainer);
                _commentTextContext.AddNewCommentItem();
                return;
            }
            // Both conditions are checked only at the closing entity, after TextRoute has had the
            // chance to set the fallback flag. For example, an author value containing tc={ sets
            // the flag to true, so nothing is output even with extraction switched on.
            if (_excelParserContext.Settings.CommonSettings.ExtractCommentsForTranslation && !_commentTextContext.CurrentComment.IsFallbackForThreadedComment)
            {
                // The builder turns the collected runs of the current comment into a
                // CommentContainer, whose Container is what becomes the paragraph unit content.
                var commentWithFormatting = _commentContainerBuilder.BuildContainer(_commentTextContext.CurrentComment);
                _paragraphUnitOutputService.OutputParagraphUnitContent(commentWithFormatting.Container);
            }
        }
    }
}
