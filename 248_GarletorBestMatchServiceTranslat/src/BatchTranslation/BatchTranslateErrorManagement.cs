/*
 * Decides which batch translation failures stop processing and which are only logged.
 * HandleException handles exceptions raised while a batch is being started: a forbidden API
 * exception that carries error details is logged and swallowed, and every other exception is
 * rethrown. HandleProcessingErrors handles the completed response: errors with code 404 are logged
 * as warnings and tolerated, while any remaining errors are joined into one message that is logged
 * and thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

using Microsoft.Extensions.Logging;

using Garletor.ApiClientSdk.Core.Exceptions;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public class BatchTranslateErrorManagement : IBatchTranslateErrorManagement
    {
        public void HandleException(Exception ex, ILogger logger)
        {
            switch (ex)
            {
                case ApiForbiddenException apiException:
                    {
                        // Without ApiError details there is nothing to log, so the exception is
                        // wrapped with its ResponseMessage and thrown.
                        if (apiException.ApiError == null)
                        {
                            throw new Exception(apiException.ResponseMessage, apiException);
                        }
                        // Control returns normally after this, so the caller treats a forbidden
                        // error with details as non-fatal.
                        LogForbiddenError(logger, apiException);
                        break;
                    }

                default:
                    throw ex;
            }
        }

        /// <summary>
        /// A null response, or a null or empty Errors list, passes silently. Example: errors [A 404
        /// x, B 500 y] log the warning "A: 404, x;" and then throw "B: 500, y;".
        /// </summary>
        public void HandleProcessingErrors(BatchTranslateResponseModel batchTranslateCompletedeResponse, ILogger logger)
        {
            // check if any errors in response body
            if (batchTranslateCompletedeResponse?.Errors != null && batchTranslateCompletedeResponse.Errors.Any())
            {
                // log NotFound errors hitted for service
                var notFoundErrors = LogNotFoundErrors(batchTranslateCompletedeResponse, logger);

                // remove NotFound errors
                var otherErrors = RemoveNotFoundErrors(batchTranslateCompletedeResponse, notFoundErrors);

                // get other errors if any
                string errorMessage = GetErrorMessage(otherErrors);

                // An empty message means every error had code 404, so nothing is thrown.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    // log all other errors not NotFound
                    logger.LogError(errorMessage);

                    // throw exception if other errors present
                    throw new Exception(errorMessage);
                }
            }
        }

        /// <summary>
        /// Selects the errors whose Code string equals "404" and logs them as one warning of "Name:
        /// Code, Value;" entries; the returned list is what RemoveNotFoundErrors subtracts.
        /// </summary>
        private List<ExceptionResponseDetails> LogNotFoundErrors(BatchTranslateResponseModel batchTranslateCompletedeResponse, ILogger logger)
        {
            // log not found errors that could still result in meaningful results being available
            var notFoundErrors = batchTranslateCompletedeResponse.Errors.Where(e => e.Code.Equals(((int)HttpStatusCode.NotFound).ToString())).ToList();
            if (notFoundErrors.Any())
            {
                StringBuilder notFoundErrorsString = new StringBuilder();
                notFoundErrors.ForEach(e =>
                {
                    notFoundErrorsString.Append(e.Name + ": " + e.Code + ", " + e.Value + ";");
                });
                logger.LogWarning(notFoundErrorsString.ToString());
            }

            return notFoundErrors;
        }

        private List<ExceptionResponseDetails> RemoveNotFoundErrors(BatchTranslateResponseModel batchTranslateCompletedeResponse, List<ExceptionResponseDetails> notFoundErrors)
        {
            // Except is a set operation, so it also collapses duplicates among the remaining
            // errors and matches items by their Equals.
            return batchTranslateCompletedeResponse.Errors.Except(notFoundErrors).ToList();
        }

        private string GetErrorMessage(List<ExceptionResponseDetails> otherErrors)
        {
            var errorsString = new StringBuilder();
            otherErrors.ForEach(e =>
            {
                errorsString.Append(e.Name + ": " + e.Code + ", " + e.Value + ";");
            });

            return errorsString.ToString();
        }

        private void LogForbiddenError(ILogger logger, ApiForbiddenException apiException)
        {
            // HttpStatusCode.Forbidden.ToString() is "Forbidden", so only that ErrorCode, ignoring
            // case, is logged; any other code is dropped without a log entry.
            var isApiErrorCodeIsForbidden = string.Equals(apiException.ApiError.ErrorCode, HttpStatusCode.Forbidden.ToString(), StringComparison.OrdinalIgnoreCase);
            if (isApiErrorCodeIsForbidden)
            {
                var messageBuilder = new StringBuilder();
                messageBuilder.Append(apiException.ApiError.ErrorCode + ": " + apiException.ApiError.Message);

                logger.LogWarning(messageBuilder.ToString());
            }
        }
    }
}
