/*
 * Publishes messages, registers a typed consumer for one message type, and unregisters consumers
 * by their runtime type.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Messaging
{
	public interface IMessageBus
	{
		void Publish(IMessage message);
		void RegisterConsumer<T>(Consumer<T> consumer) where T : IMessage;
		void UnregisterConsumerFrom<T>(System.Type consumerType) where T : IMessage;
	}
}
