namespace Garletor.FileTypeSupport.Filters.Photoshop.Messaging
{
    /// <summary>
    /// What the message bus carries; consumers register for a message type.
    /// </summary>
    internal interface IMessage
    {
    }
}
