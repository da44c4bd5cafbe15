/*
 * Handles emphasis written with = delimiters, as in ==text==, through the shared emphasis base
 * class. It supplies the accepted delimiter, the tag strings and a formatting group with a yellow
 * background.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.Formatting;
using Color = System.Drawing.Color;


namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class MarkedEmphasisInlineConsumer : EmphasisBaseConsumer
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public MarkedEmphasisInlineConsumer(
            IMessageBus messageBus,
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService) : base(messageBus, paragraphUnitContext, garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            // There is no CanConsume override here, so unlike the strikethrough and subscript
            // consumers the delimiter count is not checked.
            AcceptedDelimiters = new[] {'='};
            // These tags carry angle brackets, while the s, sub and sup consumers use bare names.
            StartTag = "<mark>";
            EndTag = "</mark>";
            TagName = "mark";
        }

        protected override IFormattingGroup CreateFormatting()
        {
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            // Color.Yellow.Name is the text "Yellow".
            var formattingItem = _garletorFrameworkService.CreateFormattingItem("BackgroundColor", Color.Yellow.Name);
            formattingGroup.Add(formattingItem);
            return formattingGroup;
        }
    }
}
