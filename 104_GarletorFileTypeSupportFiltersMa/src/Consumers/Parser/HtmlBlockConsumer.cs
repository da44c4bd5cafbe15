/*
 * When the TranslateHtmlBlocks setting is on, passes an HTML block's raw lines on as embedded
 * sub-content under the configured HTML file type id. It then outputs a structure paragraph unit
 * in the block's place. With the setting off, CanConsume returns false for every HTML block.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class HtmlBlockConsumer : Consumer<Message<HtmlBlock>>
    {
        private readonly ParserContext _parserContext;
        private readonly ISubContentPublisherService _subContentPublisherService;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IParagraphUnitOutputService _paragraphUnitOutputService;

        public HtmlBlockConsumer(ParserContext parserContext, ISubContentPublisherService subContentPublisherService, IGarletorFrameworkService garletorFrameworkService, IParagraphUnitOutputService paragraphUnitOutputService)
        {
            _parserContext = parserContext;
            _subContentPublisherService = subContentPublisherService;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }
        
        protected override bool CanConsume(Message<HtmlBlock> message)
        {
            return _parserContext.Settings.TranslateHtmlBlocks;
        }

        public override void Consume(Message<HtmlBlock> message)
        {
            // Lines.ToString() joins the block's source lines into one string, so the HTML reaches
            // the sub-content publisher as written.
            var content = message.Element.Lines.ToString();
            var fileTypeId = _parserContext.Settings.FileTypeIdForHtmlBlocks;

            _subContentPublisherService.PublishEmbeddedSubContent(content, fileTypeId);
            
            // A structure unit, not a translatable one, stands for the block itself once its
            // content has been handed to the sub-content publisher.
            var structureParagraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            
            _paragraphUnitOutputService.Output(structureParagraphUnit);
        }
    }
}
