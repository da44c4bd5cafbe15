/*
 * Exception raised with a message only; derives from ApplicationException and adds nothing.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Exceptions
{
    public class MissmatchConfigurationTypeException : ApplicationException
    {
        public MissmatchConfigurationTypeException(string message) : base(message) { }
    }
}
