using System;
using System.Runtime.Serialization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    /// <summary>
    /// Thrown when the Office version is not valid for preview.
    /// </summary>
    [Serializable]
    public class InvalidOfficeVersionForPreviewException : Exception
    {
        /// <summary>
        /// Creates a new InvalidOfficeVersionForPreviewException
        /// </summary>
        public InvalidOfficeVersionForPreviewException()
        {
        }

        /// <summary>
        /// Creates a new InvalidOfficeVersionForPreviewException
        /// </summary>
        /// <param name="message">The message</param>
        public InvalidOfficeVersionForPreviewException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates a new InvalidOfficeVersionForPreviewException
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="innerException">The inner exception</param>
        public InvalidOfficeVersionForPreviewException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates a new InvalidOfficeVersionForPreviewException
        /// </summary>
        /// <param name="info">Serialisation info</param>
        /// <param name="context">Serialisation context</param>
        protected InvalidOfficeVersionForPreviewException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
