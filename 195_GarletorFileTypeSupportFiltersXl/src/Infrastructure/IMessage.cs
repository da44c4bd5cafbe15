namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// A message that travels over the message bus; the bus routes it by its runtime type.
    /// </summary>
    public interface IMessage
    {
    }
}
