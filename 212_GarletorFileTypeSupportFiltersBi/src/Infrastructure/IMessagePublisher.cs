namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure
{
    internal interface IMessagePublisher
    {
        /// <summary>
        /// Hands the message to each handler registered for its exact type, in the order they were registered.
        /// </summary>
        void Publish(IMessage message);
    }
}
