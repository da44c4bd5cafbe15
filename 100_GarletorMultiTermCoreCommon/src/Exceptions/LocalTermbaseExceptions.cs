/*
 * Exceptions for local termbases, one for a read-only termbase and one for a missing termbase;
 * each passes the termbase name and the causing exception to TermbaseException unchanged.
 */
namespace Garletor.MultiTerm.Core.Common.Exceptions
{
    using System;

    public class LocalTermbaseIsReadOnlyException : TermbaseException
    {
        // Methods
        public LocalTermbaseIsReadOnlyException(string termbase, Exception originalException) : base(termbase, originalException)
        {
        }
    }

    public class LocalTermbaseNotFoundException : TermbaseException
    {
        // Methods
        public LocalTermbaseNotFoundException(string termbase, Exception originalException) : base(termbase, originalException)
        {
        }
    }
}
