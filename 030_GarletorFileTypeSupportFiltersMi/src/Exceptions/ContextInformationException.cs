/*
 * Serializable exception derived from ApplicationException, offering the four standard exception
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions
{
    [Serializable]
    public class ContextInformationException : ApplicationException
    {
        public ContextInformationException()
        { }

        public ContextInformationException(string message)
           : base(message)
        { }

        public ContextInformationException(string message, Exception innerException)
           : base(message, innerException)
        { }

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected ContextInformationException(SerializationInfo info, StreamingContext context)
           : base(info, context)
        { }
    }
}
