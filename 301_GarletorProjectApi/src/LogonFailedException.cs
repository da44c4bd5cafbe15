using System;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// The exception that is thrown when an unsuccessful attempt to log on to a translation memory
    /// or terminology service is made.
    /// </summary>
    /// <remarks>Examples of exceptions that can be caught and used to construct a new
    /// instance of a <see cref="LogonFailedException"/> include access denied due to invalid
    /// credentials and database server not found.</remarks>
    [Serializable]
    public class LogonFailedException : ProjectApiException
    {
        /// <summary>
        /// Readonly and set only by the constructor, so the failure type cannot change after the
        /// exception is built.
        /// </summary>
        private readonly LogonFailedExceptionType _type;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogonFailedException"/> class with a
        /// system provided default exception message and no inner exception.
        /// </summary>
        public LogonFailedException() : this(LogonFailedExceptionType.General,
            StringResources.LogonFailedException_DefaultMessage, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogonFailedException"/> class with a specified
        /// <paramref name="type"/> of logon failure, an exception <paramref name="message"/>,
        /// and a reference to the <paramref name="innerException"/> that caused the exception
        /// to be constructed.
        /// </summary>
        /// <param name="type">A <see cref="LogonFailedExceptionType"/> value that identifies the
        /// type of logon failure.</param>
        /// <param name="message">The message that describes the exception.</param>
        /// <param name="innerException">The inner exception or null if the inner exception
        /// is unknown.</param>
        public LogonFailedException(LogonFailedExceptionType type, string message, Exception innerException) :
            base(message, innerException)
        {
            // The parameterless constructor routes here with the General type, the localized
            // default message and no inner exception.
            _type = type;
        }
    }
}
