using System;

namespace Garletor.MultiTerm.Client.Api.Exceptions
{
    /// <summary>
    /// Thrown when there is a parameter error.
    /// </summary>
    public class ParameterException : Exception
    {
        /// <summary>
        /// Creates a new instance of the ParameterException class.
        /// </summary>
        public ParameterException()
        { }

        /// <summary>
        /// Creates a new instance of the ParameterException class, with the error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public ParameterException(string message) : base(message)
        { }

        /// <summary>
        /// Creates a new instance of the ParameterException class, with the error message and inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ParameterException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
