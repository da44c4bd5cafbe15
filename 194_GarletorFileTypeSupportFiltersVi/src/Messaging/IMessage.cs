namespace Garletor.FileTypeSupport.Filters.Visio.Messaging
{
    /// <summary>
    /// What the message bus carries; consumers register for a message type.
    /// </summary>
    internal interface IMessage
    {
    }
}
