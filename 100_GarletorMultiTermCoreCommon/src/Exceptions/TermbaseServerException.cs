/*
 * Termbase exception for server-side failures, storing the termbase name and cause through
 * TermbaseException.
 */
using System;

namespace Garletor.MultiTerm.Core.Common.Exceptions
{
    public class TermbaseServerException : TermbaseException
    {
        // Methods
        public TermbaseServerException(string termbase, Exception originalException)
            : base(termbase, originalException)
        {
        }
    }
}
