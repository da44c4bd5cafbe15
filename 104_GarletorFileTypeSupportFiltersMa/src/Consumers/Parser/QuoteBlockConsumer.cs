/*
 * Sets up three nested pieces of shared state around a block quote while its child blocks are
 * published: dim gray text formatting on ParserContext, and a block quote context info and a
 * structure info on ContextInfoContext. They are removed in reverse order afterwards, so the
 * formatting is pushed first and popped last. Paragraphs inside the quote pick up the quote
 * context through ParagraphBlockConsumer.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.Formatting;
using Color = System.Drawing.Color;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class QuoteBlockConsumer : Consumer<Message<QuoteBlock>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly ParserContext _parserContext;

        public QuoteBlockConsumer(
            IMessageBus messageBus,
            ContextInfoContext contextInfoContext,
            IGarletorFrameworkService garletorFrameworkService,
            ParserContext parserContext)
        {
            _messageBus = messageBus;
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
            _parserContext = parserContext;
        }

        public override void Consume(Message<QuoteBlock> message)
        {
            var contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:block-quote");

            _parserContext.PushParagraphUnitFormatting(CreateFormattingGroup());
            _contextInfoContext.ContextInfos.Push(contextInfo);

            // Parented to the innermost recorded structure info, or to null when none is recorded.
            var structureInfo = _garletorFrameworkService.CreateStructureInfo(contextInfo, _contextInfoContext.GetLastStructureInfo()?.StructureInfo, true);
            _contextInfoContext.AddStructureInfo(new StructureInfoExtended(structureInfo, 0));

            _messageBus.Publish(message.Element as ContainerBlock);
            
            // Everything is undone in the reverse of the order it was set up in, leaving the
            // stacks as they were for the quote's next sibling block.
            _contextInfoContext.ContextInfos.Pop();
            _contextInfoContext.RemoveStructureInfo();
            _parserContext.PopParagraphUnitFormatting();
        }

        private IFormattingGroup CreateFormattingGroup()
        {
            // TextColor converts Color.DimGray into the string stored as the TextColor formatting
            // value.
            var color = new TextColor(Color.DimGray);
            var formattingItem = _garletorFrameworkService.CreateFormattingItem("TextColor", color.StringValue);
            
            var formattingGroup = _garletorFrameworkService.CreateFormattingGroup();
            formattingGroup.Add(formattingItem);
            return formattingGroup;
        }
    }
}
