namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Publishes messages to whatever handles them.
    /// </summary>
    internal interface IMessagePublisher
    {
        void Publish(IMessage message);
    }
}
