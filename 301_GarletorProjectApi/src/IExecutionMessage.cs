using System;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a message generated during task execution
    /// </summary>
    public interface IExecutionMessage
    {
        /// <summary>
        /// gets the source of this message. Generally the plugin/integration/processor that issued the message.
        /// </summary>
        String Source { get; }
        /// <summary>
        /// gets the message to be used to describe the problem
        /// </summary>
        String Message { get; }
        /// <summary>
        /// get the message level (e.g error, info, warn)
        /// </summary>
        MessageLevel Level { get; }
        /// <summary>
        /// gets the exception that may be associated to this issue. Can be null if there is no associated exception.
        /// </summary>
        Exception Exception { get; }
        /// <summary>
        /// gets the string information associated to the message
        /// </summary>
        String ExceptionData { get; }
        /// <summary>
        /// clones the message
        /// </summary>
        IExecutionMessage Clone();
    }
}
