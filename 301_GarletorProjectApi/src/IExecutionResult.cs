using System;
using System.Collections.Generic;


namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents the end result of a process
    /// </summary>
    public interface IExecutionResult
    {
        /// <summary>
        /// dispatched when messages are generated
        /// </summary>
        event EventHandler<ExecutionMessageEventArgs> MessageReported;
        /// <summary>
        /// gets all issues reported
        /// </summary>
        List<IExecutionMessage> Messages { get; }
        /// <summary>
        /// status check
        /// </summary>
        bool HasErrors { get; }
        /// <summary>
        /// status check
        /// </summary>
        bool HasWarnings { get; }
        /// <summary>
        /// status check
        /// </summary>
        bool HasInformation { get; }
        /// <summary>
        /// returns the number of errors in Messages
        /// </summary>
        int ErrorCount { get; }
        /// <summary>
        /// returns the number of warnings in Messages
        /// </summary>
        int WarningCount { get; }
        /// <summary>
        /// returns the number of information messages in Messages
        /// </summary>
        int InformationCount { get; }
    }
}
