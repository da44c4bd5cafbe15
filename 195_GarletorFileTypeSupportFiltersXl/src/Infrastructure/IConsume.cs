namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Marks a message consumer, whatever message type it takes.
    /// </summary>
    public interface IConsume
    {
    }
}
