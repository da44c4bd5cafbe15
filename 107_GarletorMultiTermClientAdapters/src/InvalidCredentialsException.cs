/*
 * Exception the adapters raise when the server rejects a login; it carries the connector's own
 * exception as the inner exception.
 */
using System;

namespace Garletor.MultiTerm.Client.Adapters
{
    public class InvalidCredentialsException : Exception
    {
        public InvalidCredentialsException()
        {
        }
        public InvalidCredentialsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
