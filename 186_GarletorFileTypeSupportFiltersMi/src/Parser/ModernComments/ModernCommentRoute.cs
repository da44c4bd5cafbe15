/*
 * Handles cm elements. A start tag creates a fresh Comment held as the context's CurrentComment,
 * which the reply and text routes fill in while the element's children are read. The end tag sends
 * the finished comment to the paragraph unit service. The ExtractComments setting decides whether
 * the comment becomes translatable text or a comment attached to a custom unit.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentRoute : ModernCommentRouteBase
    {
        private readonly ModernCommentsContext _commentsContext;
        private readonly ModernCommentParagraphUnitService _commentParagraphUnitService;
        private readonly PowerPointParserContext _pptxParserContext;

        public ModernCommentRoute(ModernCommentsContext commentsContext,
            ModernCommentParagraphUnitService commentParagraphUnitService,
            PowerPointParserContext pptxParserContext) : base(commentsContext, pptxParserContext)
        {
            _commentsContext = commentsContext;
            _commentParagraphUnitService = commentParagraphUnitService;
            _pptxParserContext = pptxParserContext;
        }

        public override bool CanHandle(Entity message)
        {
            return message.LocalNameIs("cm");
        }

        public override void Handle(Entity message)
        {
            if (message.IsStartTag())
            {
                PrepareNewComment(message);
            }
            else
            {
                if (message.IsEndTag())
                {
                    OutputCurrentComment();
                }
            }
        }

        private void PrepareNewComment(Entity entity)
        {
            // Replacing CurrentComment starts a new comment; CurrentReply is not touched here,
            // because the reply route clears it on each reply end tag.
            _commentsContext.CurrentComment = CreateNewComment(entity);
        }

        private void OutputCurrentComment()
        {
            // When comments are extracted, the text of the comment and of each reply becomes
            // translatable content; otherwise they are attached as comments on one custom unit.
            if (_pptxParserContext.Settings.CommonSettings.ExtractComments)
            {
                _commentParagraphUnitService.OutputTranslatableComment(_commentsContext.CurrentComment);
                return;
            }
            _commentParagraphUnitService.OutputStudioComment(_commentsContext.CurrentComment);
        }
    }
}
