/*
 * Wraps a single element so it can travel as a message.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging
{
	internal class Message<T> : IMessage
	{
		public T Element { get; }

		public Message(T element)
		{
			Element = element;
		}
	}
}
