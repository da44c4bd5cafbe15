namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// A message consumer whose messages and handling has been decided up-front
    /// </summary>
    internal interface ICanConsume<T> : IConsume<T> where T : IMessage
    {
        /// <summary>
        /// Checks whether the message is viable for this filter
        /// </summary>
        /// <param name="message">Message</param>
        /// <returns>Whether the message should be consumed</returns>
        bool CanConsume(T message);
    }

    /// <summary>
    /// A consumer of messages of a given type
    /// </summary>
    public interface IConsume<T> : IConsume where T : IMessage
    {
        /// <summary>
        /// Consumes the message
        /// </summary>
        /// <param name="message">Message</param>
        void Consume(T message);
    }
}
