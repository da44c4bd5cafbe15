/*
 * Exception type that adds no state of its own; both constructors only pass through to Exception.
 */
using System;

namespace Garletor.MultiTerm.Client.Connectors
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
