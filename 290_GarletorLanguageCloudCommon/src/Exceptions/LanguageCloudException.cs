/*
 * Base Language Cloud exception holding an error code, an error message and a message, which also
 * goes to Exception.
 */
using System;

namespace Garletor.LanguageCloud.Common.Exceptions
{
    public class LanguageCloudException : Exception
    {
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Hides Exception.Message, so later changes appear only when the object is read as this
        /// type.
        /// </summary>
        public new string Message { get; set; }

        public LanguageCloudException(string errorCode, string errorMessage, string message) : base(message)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            Message = message;
        }
    }
}
