/*
 * Signals a failed registration, carrying only a message through ApplicationException.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    internal class RegistrationException : ApplicationException
    {
        public RegistrationException(string message)
            : base(message)
        {
        }
    }
}
