/*
 * Defines the serializable base exception of the project API, with four constructors that pass
 * straight to Exception; InvalidProjectNameException derives from it.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Base class of the exceptions the project API throws.
    /// </summary>
    [Serializable]
    public class ProjectApiException : Exception
    {
        public ProjectApiException()
        {
        }

        public ProjectApiException(string message) : base(message)
        {
        }

        public ProjectApiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Runtime serialization calls this to rebuild the exception from stored data.
        /// </summary>
        protected ProjectApiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
