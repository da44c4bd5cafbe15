/*
 * On a reply start tag, builds a Comment from the element's attributes and attaches it to the
 * current top comment. The reply then becomes the target for text content. On the end tag,
 * CurrentReply is cleared so that later text goes to the top comment again.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentReplyRoute : ModernCommentRouteBase
    {
        private readonly ModernCommentsContext _commentsContext;

        public ModernCommentReplyRoute(ModernCommentsContext commentsContext,
            PowerPointParserContext pptxParserContext) : base(commentsContext, pptxParserContext)
        {
            _commentsContext = commentsContext;
        }

        public override bool CanHandle(Entity message)
        {
            return message.LocalNameIs("reply");
        }

        public override void Handle(Entity message)
        {
            if (message.IsStartTag())
            {
                var reply = CreateNewComment(message);
                // AddReply needs CurrentComment to be set, so a reply must appear after the start
                // tag of its enclosing cm element.
                _commentsContext.AddReply(reply);
            }
            else
            {
                if (message.IsEndTag())
                {
                    _commentsContext.CurrentReply = null;
                }
            }
        }
    }
}
