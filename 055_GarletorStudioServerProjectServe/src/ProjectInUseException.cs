using System;
using System.Runtime.Serialization;

namespace Garletor.StudioServer.ProjectServer.Contracts
{
    /// <summary>
    /// This exception is supposed to be captured on the client and handled accordingly. The message should not be 
    /// displayed to the user.
    /// </summary>
    [Serializable]
    public class ProjectInUseException : Exception
    {
        // Normal overloaded constructors
        public ProjectInUseException()
            : base()
        { }

        /// <summary>
        /// Callers catch this type rather than read the message, so the message text may change
        /// freely.
        /// </summary>
        public ProjectInUseException(string message)
            :
        base(message)
        { }

        public ProjectInUseException(string message, Exception innerException)
            :
        base(message, innerException)
        { }

        // This constructor is needed for serialization.
        protected ProjectInUseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
