/*
 * Serializable exception derived from ApplicationException, offering the four standard exception
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions
{
    [Serializable]
    public class MismatchConfigurationTypeException : ApplicationException
    {
        public MismatchConfigurationTypeException()
        {}

        public MismatchConfigurationTypeException(string message)
            : base(message)
        {}

        public MismatchConfigurationTypeException(string message, Exception innerException)
            : base(message, innerException)
        {}

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected MismatchConfigurationTypeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}
    }
}
