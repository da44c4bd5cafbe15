/*
 * Handles the traversed message that PageConsumer publishes at the end of a page by leaving the
 * current context and structure information, which undoes the page-name context that PageConsumer
 * entered.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class PageTraversedConsumer : Consumer<DiagramElementTraversedMessage<Page>>
    {
        private readonly ContextInfoService _contextInfoService;

        public PageTraversedConsumer(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        protected override void Consume(DiagramElementTraversedMessage<Page> message)
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }
    }
}
