/*
 * Exception raised when a termbase is used before it is initialized; it keeps the termbase name in
 * TermbaseName alongside a fixed message.
 */
using System;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Exceptions
{
    public class TermbaseNotInitializedException : Exception
    {
        public string TermbaseName { get; protected set; }
        public TermbaseNotInitializedException( string termbase)
            :base( "Termbase not initialized!")
        {
            TermbaseName = termbase;
        }
    }
}
