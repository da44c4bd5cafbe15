/*
 * Exception whose message is exactly the response body from an ApiExceptionModel, with the status
 * code copied; no method or URL text is added.
 */
using System;
using System.Runtime.Serialization;
using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.SpecificException
{
    [Serializable]
    public class FileCanceledException : ApiClientException
    {
        public FileCanceledException(ApiExceptionModel apiException) : base(apiException.ResponseContent)
        {
            StatusCode = apiException.StatusCode;
        }

        protected FileCanceledException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
