/*
 * Wraps a Markdig list block in an ordered or unordered list context and a structure info, and
 * publishes the block's children while both are on the ContextInfoContext stacks. Afterwards both
 * are removed again. Paragraphs and list items published in between read these entries to find out
 * that they sit inside the list.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class ListBlockConsumer : Consumer<Message<ListBlock>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public ListBlockConsumer(
            IMessageBus messageBus,
            ContextInfoContext contextInfoContext,
            IGarletorFrameworkService garletorFrameworkService)
        {
            _messageBus = messageBus;
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public override void Consume(Message<ListBlock> message)
        {
            var contextInfoValue = message.Element.IsOrdered ? "garletor:ordered-list" : "garletor:unordered-list";
            var contextInfo = _garletorFrameworkService.CreateContextInfo(contextInfoValue);
            _contextInfoContext.ContextInfos.Push(contextInfo);

            // The parent is the innermost structure info currently recorded, or null when none is
            // recorded, which the ?. operator handles.
            var structureInfo = _garletorFrameworkService.CreateStructureInfo(contextInfo, _contextInfoContext.GetLastStructureInfo()?.StructureInfo, true);
            _contextInfoContext.AddStructureInfo(new StructureInfoExtended(structureInfo, 0));

            _messageBus.Publish(message.Element as ContainerBlock);

            // Both stacks are popped together, matching the paired push above, so nesting stays
            // balanced for the next sibling block.
            _contextInfoContext.ContextInfos.Pop();
            _contextInfoContext.RemoveStructureInfo();
        }
    }
}
