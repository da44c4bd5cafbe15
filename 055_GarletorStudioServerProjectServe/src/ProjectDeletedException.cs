/*
 * Exception for a project that has been deleted. All constructors forward to Exception without
 * adding state, and [Serializable] plus the protected constructor allow it to be deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    [Serializable]
    public class ProjectDeletedException : Exception
    {
        // Normal overloaded constructors
        public ProjectDeletedException()
            : base()
        { }

        public ProjectDeletedException(string message)
            :
        base(message)
        { }

        public ProjectDeletedException(string message, Exception innerException)
            :
        base(message, innerException)
        { }

        // This constructor is needed for serialization.
        protected ProjectDeletedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
