/*
 * Reacts to each traversed diagram shape by telling the context info service to leave its current
 * context and structure info. It accepts every such message because CanConsume is not overridden.
 */
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers
{
    internal class ShapeTraversedConsumer : Consumer<DiagramElementTraversedMessage<Aspose.Diagram.Shape>>
    {
        private readonly ContextInfoService _contextInfoService;

        public ShapeTraversedConsumer(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        protected override void Consume(DiagramElementTraversedMessage<Aspose.Diagram.Shape> message)
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }
    }
}
