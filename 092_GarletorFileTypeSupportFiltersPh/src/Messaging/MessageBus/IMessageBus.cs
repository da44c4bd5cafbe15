using Garletor.FileTypeSupport.Filters.Photoshop.Consumers;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Messaging.MessageBus
{
    /// <summary>
    /// Consumers registered for a message type receive the messages published for that type.
    /// </summary>
    internal interface IMessageBus
    {
        void Publish(IMessage message);

        void RegisterConsumer<T>(Consumer<T> consumer) where T : IMessage;

        void Clear();
    }
}
