/*
 * Bus message carrying one markup element of type T, fixed at construction.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.Messaging
{
    internal class AbstractMarkupDataMessage<T> : IMessage
    {
        public AbstractMarkupDataMessage(T element) => Element = element;

        public T Element { get; }
    }
}
