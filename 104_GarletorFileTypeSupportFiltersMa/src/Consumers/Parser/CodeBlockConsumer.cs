/*
 * When the parser settings enable code block translation, passes the raw text of a code block to
 * sub-content publishing under the configured file type. It then outputs a structure paragraph
 * unit in the block's place. When the setting is off, CanConsume returns false and this consumer
 * does not process the block.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    /// <summary>
    /// Consumer that publishes <see cref="CodeBlock"/> instances as sub content.
    /// </summary>
    internal class CodeBlockConsumer : Consumer<Message<CodeBlock>>
    {
        private readonly ParserContext _parserContext;
        private readonly ISubContentPublisherService _subContentPublisherService;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IParagraphUnitOutputService _paragraphUnitOutputService;

        public CodeBlockConsumer(
            ParserContext parserContext,
            ISubContentPublisherService subContentPublisherService,
            IGarletorFrameworkService garletorFrameworkService,
            IParagraphUnitOutputService paragraphUnitOutputService)
        {
            _parserContext = parserContext;
            _subContentPublisherService = subContentPublisherService;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        protected override bool CanConsume(Message<CodeBlock> message)
        {
            return _parserContext.Settings.TranslateCodeBlocks;
        }

        public override void Consume(Message<CodeBlock> message)
        {
            var codeBlock = message.Element;

            // The block's lines are joined into one string, so the whole block is published as a
            // single piece of content.
            var content = codeBlock.Lines.ToString();

            var fileTypeId = _parserContext.Settings.FileTypeIdForCodeBlocks;

            // The content is published before the structure unit is output, so both happen in that
            // order for every consumed block.
            _subContentPublisherService.PublishEmbeddedSubContent(content, fileTypeId);

            // Unlike the admonition path, this unit is created here and passed to Output
            // explicitly.
            var paragraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();

            _paragraphUnitOutputService.Output(paragraphUnit);
        }
    }
}
