using System;
using System.Runtime.Serialization;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// An error of the project automation API; errors of the project API it works through come
    /// wrapped in one, as the inner exception.
    /// </summary>
    [Serializable]
    public class ProjectAutomationException : Exception
    {
        public ProjectAutomationException()
        {
        }

        public ProjectAutomationException(string message)
            : base(message)
        {
        }

        public ProjectAutomationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ProjectAutomationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
