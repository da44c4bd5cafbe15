namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure
{
    /// <summary>
    /// A message the parser or the writer publishes through the dispatcher to the handlers of its type.
    /// </summary>
    internal interface IMessage
    {
    }
}
