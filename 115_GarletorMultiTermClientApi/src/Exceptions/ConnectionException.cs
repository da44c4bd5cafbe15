using System;

namespace Garletor.MultiTerm.Client.Api.Exceptions
{
    /// <summary>
    /// Thrown when there is a connection error.
    /// </summary>
    public class ConnectionException : Exception
    {
        /// <summary>
        /// Creates a new instance of the ConnectionException class.
        /// </summary>
        public ConnectionException()
        { }

        /// <summary>
        /// Creates a new instance of the ConnectionException class, with the error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public ConnectionException(string message) : base(message)
        { }

        /// <summary>
        /// Creates a new instance of the ConnectionException class, with the error message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ConnectionException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
