/*
 * Gives each list item a list item context and a structure info, keeps both on the
 * ContextInfoContext stacks while the item's child blocks are published, and removes them
 * afterwards. A paragraph inside the item therefore carries the item context on top of the
 * enclosing list context.
 */
using Markdig.Syntax;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Markdown.Consumers.Parser
{
    internal class ListItemBlockConsumer : Consumer<Message<ListItemBlock>>
    {
        private readonly IMessageBus _messageBus;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;

        public ListItemBlockConsumer(
            IMessageBus messageBus,
            ContextInfoContext contextInfoContext,
            IGarletorFrameworkService garletorFrameworkService)
        {
            _messageBus = messageBus;
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public override void Consume(Message<ListItemBlock> message)
        {
            var contextInfo = _garletorFrameworkService.CreateContextInfo("x-tm-listitem");

            _contextInfoContext.ContextInfos.Push(contextInfo);

            // Unlike lists and quotes, the parent comes from GetListItemParentStructureInfo rather
            // than from the last structure info; a null result leaves the item without a parent.
            var structureInfo = _garletorFrameworkService.CreateStructureInfo(contextInfo, _contextInfoContext.GetListItemParentStructureInfo()?.StructureInfo, true);
            _contextInfoContext.AddStructureInfo(new StructureInfoExtended(structureInfo, 0));

            _messageBus.Publish(message.Element as ContainerBlock);
       
            _contextInfoContext.ContextInfos.Pop();
            _contextInfoContext.RemoveStructureInfo();
        }
    }
}
