using System;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Hands on a message a running task gave.
    /// </summary>
    public class TaskMessageEventArgs : EventArgs
    {
        public TaskMessageEventArgs(ExecutionMessage message)
        {
            Message = message;
        }
        
        /// <summary>
        /// The message.
        /// </summary>
        public ExecutionMessage Message { get; internal set; }
    }
}
