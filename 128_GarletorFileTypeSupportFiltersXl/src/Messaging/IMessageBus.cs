using Garletor.FileTypeSupport.Filters.Xliff2.Consumers;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Messaging
{
	/// <summary>
	/// Message bus for dispatching messages to registered consumers
	/// </summary>
	internal interface IMessageBus
	{
		/// <summary>
		/// Publish a message to the interested consumers
		/// </summary>
		/// <param name="message">message to be published</param>
		void Publish(IMessage message);

		/// <summary>
		/// Register a message consumer
		/// </summary>
		/// <typeparam name="T">message type which consumer should receive</typeparam>
		/// <param name="consumer">message consumer</param>
		void RegisterConsumer<T> (Consumer<T> consumer) where T : IMessage;
	}
}
