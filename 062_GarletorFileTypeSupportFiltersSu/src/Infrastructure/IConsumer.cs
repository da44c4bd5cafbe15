/*
 * Message consumer contract; contravariant in T, so base-type consumers accept derived messages.
 */
namespace Garletor.FileTypeSupport.Filters.Subtitles.Infrastructure
{
    internal interface IConsumer<in T>
    {
        bool CanConsume(T message);

        bool Consume(T message);
    }
}
