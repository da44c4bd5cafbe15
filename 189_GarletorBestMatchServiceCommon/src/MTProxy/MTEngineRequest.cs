/*
 * Request to create or update an engine by origin and label, and the response wrapping the
 * resulting engine.
 */
using Garletor.BestMatchService.Common.Translation;

namespace Garletor.BestMatchService.Common.MTProxy
{
    public class CreateOrUpdateEngineRequest
    {
        public string Origin { get; set; }
        public string Label { get; set; }
    }

    public class TranslationEngineResponse
    {
        public TranslationEngineContract TranslationEngine { get; set; }
    }
}
