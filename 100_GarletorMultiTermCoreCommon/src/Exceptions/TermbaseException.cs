/*
 * Exception base that keeps the termbase name and the causing exception in public fields; the
 * two-argument constructor leaves the base Message and InnerException at their defaults.
 */
namespace Garletor.MultiTerm.Core.Common.Exceptions
{
    using System;

    public class TermbaseException : Exception
    {
        // Fields
        public Exception OriginalException;
        public string Termbase;

        // Methods
        public TermbaseException()
        {
        }

        public TermbaseException(string termbase, Exception originalException)
        {
            this.Termbase = termbase;
            this.OriginalException = originalException;
        }
    }
}
