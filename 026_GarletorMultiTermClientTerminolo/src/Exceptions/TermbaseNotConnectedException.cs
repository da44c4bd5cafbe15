/*
 * Signals use of a termbase that is not connected, with a fixed message and the termbase name.
 */
using System;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Exceptions
{
    public class TermbaseNotConnectedException : Exception
    {
        public string TermbaseName { get; protected set; }

        public TermbaseNotConnectedException(string termbase) : base("Termbase not connected!")
        {
            TermbaseName = termbase;
        }
    }
}
