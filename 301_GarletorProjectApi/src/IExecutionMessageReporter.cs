using System;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// represents a context in which execution messages can be reported
    /// </summary>
    public interface IExecutionMessageReporter
    {
        /// <summary>
        /// reports a message
        /// </summary>
        /// <param name="message"></param>
        void ReportMessage(String source, String message, MessageLevel level);
        /// <summary>
        /// reports a message
        /// </summary>
        /// <param name="message"></param>
        void ReportMessage(String source, String message, MessageLevel level, Exception exception);
    }
}
