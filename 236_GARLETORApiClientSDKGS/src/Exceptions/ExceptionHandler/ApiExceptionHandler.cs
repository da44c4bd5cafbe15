using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler
{
    /// <summary>
    /// One link of the chain that turns an unsuccessful reply into an exception: a handler throws
    /// when the status is its own, and otherwise hands the error on to the next handler. A status no
    /// handler takes throws nothing.
    /// </summary>
    internal abstract class ApiExceptionHandler : IApiExceptionHandler
    {
        private IApiExceptionHandler _next;

        public IApiExceptionHandler SetNext(IApiExceptionHandler apiExceptionHandler)
        {
            _next = apiExceptionHandler;
            return apiExceptionHandler;
        }

        public void HandleException(ApiExceptionModel apiExceptionModel)
        {
            if (Handles((int)apiExceptionModel.StatusCode))
            {
                var exception = CreateException(apiExceptionModel);
                exception.TraceId = apiExceptionModel.TraceId;
                throw exception;
            }

            _next?.HandleException(apiExceptionModel);
        }

        protected abstract bool Handles(int statusCode);

        protected abstract ApiClientException CreateException(ApiExceptionModel apiExceptionModel);
    }
}
