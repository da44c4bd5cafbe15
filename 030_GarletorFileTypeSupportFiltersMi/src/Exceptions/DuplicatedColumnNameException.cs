/*
 * Serializable exception derived from the framework's FileTypeSupportException, offering the four
 * standard exception constructors.
 */
using System;
using System.Runtime.Serialization;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions
{
    [Serializable]
    public class DuplicatedColumnNameException : FileTypeSupportException
    {
        public DuplicatedColumnNameException(string message)
            : base(message)
        {
        }

        public DuplicatedColumnNameException()
        {
        }

        public DuplicatedColumnNameException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data when it is deserialized.
        /// </summary>
        protected DuplicatedColumnNameException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
