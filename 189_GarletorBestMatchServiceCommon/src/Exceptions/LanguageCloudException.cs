/*
 * Base for the cloud service exceptions, carrying an error code, an error message and a message.
 * The Message property hides Exception.Message, and the same text is also passed to the base
 * constructor.
 */
using System;

namespace Garletor.BestMatchService.Common.Exceptions
{
    public class LanguageCloudException : Exception
    {
        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string Message { get; set; }

        public LanguageCloudException(string errorCode, string errorMessage, string message) : base(message)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            Message = message;
        }
    }
}
