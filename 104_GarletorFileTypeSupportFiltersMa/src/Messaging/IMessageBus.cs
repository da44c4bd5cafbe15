using Garletor.FileTypeSupport.Filters.Markdown.Consumers;

namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging
{
	/// <summary>
	/// Hands messages to the consumers registered for their type. An element published as a T travels as a
	/// <see cref="Message{T}"/>, so its consumers are chosen by the type it is published as, not by its runtime type.
	/// </summary>
	internal interface IMessageBus
	{
		void Publish<T>(T element);

		void Publish(IMessage message);

		void RegisterConsumer<T>(Consumer<T> consumer) where T : IMessage;

		/// <summary>
		/// Removes every consumer.
		/// </summary>
		void Reset();
	}
}
