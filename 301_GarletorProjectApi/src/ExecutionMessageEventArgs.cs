/*
 * Event data wrapping one execution message, set once in the constructor and exposed read-only.
 */
using System;

namespace Garletor.ProjectApi
{
    public class ExecutionMessageEventArgs : EventArgs
    {
        private readonly IExecutionMessage _message;

        public ExecutionMessageEventArgs(IExecutionMessage message)
        {
            _message = message;
        }
        public IExecutionMessage Message
        {
            get
            {
                return _message;
            }
        }
    }
}
