/*
 * Handles the traversed message for a master by leaving the current context and structure
 * information, closing whatever context level is current once processing of that master has
 * finished.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class MasterTraversedConsumer : Consumer<DiagramElementTraversedMessage<Master>>
    {
        private readonly ContextInfoService _contextInfoService;

        public MasterTraversedConsumer(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        protected override void Consume(DiagramElementTraversedMessage<Master> message)
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }
    }
}
