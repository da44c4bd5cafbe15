using System;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Thrown when a project name holds characters a project's folder or file name can't have.
    /// </summary>
    [Serializable]
    public class InvalidProjectNameException : ProjectApiException
    {
        public InvalidProjectNameException()
        {
        }

        public InvalidProjectNameException(string message) : base(message)
        {
        }

        public InvalidProjectNameException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidProjectNameException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
