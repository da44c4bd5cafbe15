using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A message a task gave while it ran.
    /// </summary>
    public class ExecutionMessage
    {
        /// <summary>
        /// How serious the message is.
        /// </summary>
        public MessageLevel Level { get; internal set; }

        /// <summary>
        /// The text of the message.
        /// </summary>
        public string Message { get; internal set; }

        /// <summary>
        /// The file the message is about; empty when it is about the whole task.
        /// </summary>
        public Guid ProjectFileId { get; internal set; }

        /// <summary>
        /// Where in the task the message comes from.
        /// </summary>
        public string Source { get; internal set; }

        /// <summary>
        /// The exception behind an error message, if any.
        /// </summary>
        public Exception Exception { get; internal set; }
    }
}
