/*
 * Turns each Markdig paragraph into a paragraph unit. The unit gets its context infos and is made
 * current in ParagraphUnitContext, and then the paragraph's inlines are published so that inline
 * consumers fill it; after that the output service is called. The context infos come from any
 * enclosing list, list item or quote consumers still on the ContextInfoContext stack, or are a
 * plain paragraph context at top level.
 */
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Extensions;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class ParagraphBlockConsumer : Consumer<Message<ParagraphBlock>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ParagraphUnitContext _paragraphUnitContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly ContextInfoContext _contextInfoContext;

        public ParagraphBlockConsumer(
            IMessageBus messageBus,
            ParagraphUnitContext paragraphUnitContext,
            IGarletorFrameworkService garletorFrameworkService,
            IParagraphUnitOutputService paragraphUnitOutputService,
            ContextInfoContext contextInfoContext)
        {
            _messageBus = messageBus;
            _paragraphUnitContext = paragraphUnitContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _contextInfoContext = contextInfoContext;
        }

        public override void Consume(Message<ParagraphBlock> message)
        {
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit();
            AddContextInfo(paragraphUnit);
            // Must be set before the inlines are published, since inline consumers append to
            // ParagraphUnitContext rather than receive the unit.
            _paragraphUnitContext.ParagraphUnit = paragraphUnit;
            _messageBus.Publish(message.Element.Inline);
            // Output gets null rather than the unit built above; that unit is reachable only
            // through ParagraphUnitContext.
            _paragraphUnitOutputService.Output(null);
        }

        private void AddContextInfo(IParagraphUnit paragraphUnit)
        {
            var inlineContextInfos = _contextInfoContext.ContextInfos;
            if (inlineContextInfos.Count == 0)
            {
                var contextInfo = _garletorFrameworkService.CreateContextInfo("garletor:paragraph");
                paragraphUnit.AddContextInfo(contextInfo);
            }
            else
            {
                paragraphUnit.AddContextInfos(inlineContextInfos);
                // No null check: whenever a context info is stacked, the list, list item and quote
                // consumers have also added a structure info, so one is expected here.
                paragraphUnit.AddStructureInfo(_contextInfoContext.GetLastStructureInfo().StructureInfo);
            }
        }
    }
}
