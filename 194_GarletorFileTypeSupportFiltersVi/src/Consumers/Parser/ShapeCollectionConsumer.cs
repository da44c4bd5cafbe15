using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    /// <summary>
    /// Publishes the shapes of a page, master or group one after another, in their order.
    /// </summary>
    internal class ShapeCollectionConsumer : Consumer<DiagramElementMessage<ShapeCollection>>
    {
        private readonly IMessageBus _messageBus;

        public ShapeCollectionConsumer(IMessageBus messageBus)
        {
            _messageBus = messageBus;
        }

        protected override void Consume(DiagramElementMessage<ShapeCollection> message)
        {
            foreach (Shape shape in message.DiagramElement)
            {
                _messageBus.Publish(new DiagramElementMessage<Shape>(shape));
            }
        }
    }
}
