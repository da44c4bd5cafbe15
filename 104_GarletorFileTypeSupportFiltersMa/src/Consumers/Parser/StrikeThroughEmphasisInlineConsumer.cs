/*
 * Three emphasis consumers share one base class and differ in the delimiter they accept, their tag
 * strings, the formatting group they build and an extra delimiter count check. Strikethrough and
 * subscript both accept the ~ character and are told apart by count. Two delimiters, as in ~~x~~,
 * select strikethrough, and one, as in ~x~, selects subscript. Superscript accepts ^ with no count
 * check.
 */
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    /// <summary>
    /// Consumes <see cref="EmphasisInline"/>s that are StrikeThrough emphasis
    /// </summary>
    internal class StrikeThroughEmphasisInlineConsumer : EmphasisBaseConsumer
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public StrikeThroughEmphasisInlineConsumer(
            IMessageBus messageBus,
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService) :base(messageBus, paragraphUnitContext, garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            // ~~ used for Strikethrough
            AcceptedDelimiters = new[] { '~' };
            // Bare tag names, unlike the marked consumer, which uses full <mark> tags.
            StartTag = "s";
            EndTag = "s";
            TagName = "s";
        }

        protected override IFormattingGroup CreateFormatting()
        {
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            // The value is bool.TrueString, the text "True", stored under the Strikethrough
            // formatting name.
            var formattingItem = _garletorFrameworkService.CreateFormattingItem(Strikethrough.Name, bool.TrueString);
            formattingGroup.Add(formattingItem);
            return formattingGroup;
        }

        protected override bool CanConsume(Message<EmphasisInline> message)
        {
            // The base check runs first; the count then separates this consumer from the subscript
            // one, which also accepts ~. A count of three or more matches neither consumer.
            return base.CanConsume(message) && message.Element.DelimiterCount == 2;
        }
    }

    /// <summary>
    /// Consumes <see cref="EmphasisInline"/>s that are subscript emphasis
    /// </summary>
    internal class SubScriptEmphasisInlineConsumer : EmphasisBaseConsumer
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public SubScriptEmphasisInlineConsumer(
            IMessageBus messageBus,
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService) : base(messageBus, paragraphUnitContext, garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            // ~ used for subscript
            AcceptedDelimiters = new[] { '~' };
            StartTag = "sub";
            EndTag = "sub";
            TagName = "sub";
        }

        protected override IFormattingGroup CreateFormatting()
        {
            // Subscript is added to the group as a TextPosition item directly, rather than through
            // CreateFormattingItem with a name and a string value.
            var textPosition = new Framework.Formatting.TextPosition(Framework.Formatting.TextPosition.SuperSub.Subscript);
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            formattingGroup.Add(textPosition);
            return formattingGroup;
        }

        protected override bool CanConsume(Message<EmphasisInline> message)
        {
            // Only a single ~ delimiter selects subscript; ~~ is left to the strikethrough
            // consumer.
            return base.CanConsume(message) && message.Element.DelimiterCount == 1;
        }
    }

    /// <summary>
    /// Consumes <see cref="EmphasisInline"/>s that are superscript emphasis
    /// </summary>
    internal class SuperScriptEmphasisInlineConsumer : EmphasisBaseConsumer
    {
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public SuperScriptEmphasisInlineConsumer(
            IMessageBus messageBus,
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService) : base(messageBus, paragraphUnitContext, garletorFrameworkService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            // ^ used for superscript
            AcceptedDelimiters = new[] { '^' };
            StartTag = "sup";
            EndTag = "sup";
            TagName = "sup";
        }

        protected override IFormattingGroup CreateFormatting()
        {
            // Built the same way as subscript, with SuperSub.Superscript as the position.
            var textPosition = new Framework.Formatting.TextPosition(Framework.Formatting.TextPosition.SuperSub.Superscript);
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            formattingGroup.Add(textPosition);
            return formattingGroup;
        }
    }
}
