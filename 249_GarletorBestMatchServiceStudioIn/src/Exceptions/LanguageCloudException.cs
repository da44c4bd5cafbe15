using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions
{
    /// <summary>
    /// An error the cloud service answered with: its code, the service's message and the message shown to the user.
    /// </summary>
    public class LanguageCloudException : Exception
    {
        public LanguageCloudException(string errorCode, string errorMessage, string message) : base(message)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }
    }
}
