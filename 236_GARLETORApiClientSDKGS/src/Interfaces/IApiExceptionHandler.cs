using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Interfaces
{
    /// <summary>
    /// Specifies a contract for implementing the ApiExceptionHandler
    /// </summary>
    internal interface IApiExceptionHandler
    {
        /// <summary>
        /// Handles one API error model. Handlers linked through SetNext can each handle it in turn.
        /// </summary>
        void HandleException(ApiExceptionModel apiExceptionModel);
        /// <summary>
        /// Returns a handler, which lets handler registrations be written as one chained
        /// expression.
        /// </summary>
        IApiExceptionHandler SetNext(IApiExceptionHandler apiExceptionHandler);
    }
}
