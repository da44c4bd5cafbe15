/*
 * Configures the shared emphasis handling for text delimited by '+', emitting ins start and end
 * tags and no formatting group.
 */
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class InsertedEmphasisInlineConsumer : EmphasisBaseConsumer
    {
        public InsertedEmphasisInlineConsumer(IMessageBus messageBus, ParagraphUnitContext paragraphUnitContext, IGarletorFrameworkService garletorFrameworkService)
            : base(messageBus, paragraphUnitContext, garletorFrameworkService)
        {
            // Only '+' delimiters are accepted, so other emphasis characters are left to other
            // consumers.
            AcceptedDelimiters = new[] { '+' };
            StartTag = "<ins>";
            EndTag = "</ins>";
            TagName = "ins";
        }

        protected override IFormattingGroup CreateFormatting()
        {
            return null;    //do nothing for revision-formatting 
        }
    }
}
