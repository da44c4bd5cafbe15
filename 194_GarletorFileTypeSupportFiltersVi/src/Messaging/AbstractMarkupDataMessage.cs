namespace Garletor.FileTypeSupport.Filters.Visio.Messaging
{
    /// <summary>
    /// Wraps a single markup element of a translated paragraph so consumers can subscribe by the message's generic
    /// type.
    /// </summary>
    internal class AbstractMarkupDataMessage<T> : IMessage
    {
        public AbstractMarkupDataMessage(T element) => Element = element;

        public T Element { get; }
    }
}
