/*
 * Contract for batch translation failures: one method handles thrown exceptions, the other handles
 * errors carried in a completed response.
 */
using Microsoft.Extensions.Logging;
using System;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    public interface IBatchTranslateErrorManagement
    {
        void HandleException(Exception ex, ILogger logger);

        void HandleProcessingErrors(BatchTranslateResponseModel batchTranslateCompletedeResponse, ILogger logger);
    }
}
