/*
 * Bus message carrying one image element of type T, fixed at construction.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.Messaging
{
    internal class ImageElementMessage<T> : IMessage
    {
        public ImageElementMessage(T imageElement) => ImageElement = imageElement;

        public T ImageElement { get; }
    }
}
