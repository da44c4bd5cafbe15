/*
 * Exception type that carries only a message and derives from ApplicationException.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Exceptions
{
    public class ContextInformationException : ApplicationException
    {
        public ContextInformationException(string message) : base(message) { }
    }
}
