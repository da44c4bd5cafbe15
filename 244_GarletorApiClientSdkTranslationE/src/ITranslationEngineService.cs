using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.TranslationEngine.Models;

namespace Garletor.ApiClientSdk.TranslationEngine
{
    /// <summary>
    /// Contract for looking up translation engines and glossaries; every method has an overload
    /// without a token that runs with no cancellation.
    /// </summary>
    public interface ITranslationEngineService
    {
        /// <summary>
        ///     Gets the details of a given translation engine.
        /// </summary>
        /// <param name="engineId">Translation engine identifier.</param>
        Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId);

        /// <summary>
        ///     Gets the details of a given translation engine.
        /// </summary>
        /// <param name="engineId">Translation engine identifier.</param>
        /// <param name="cancellationToken">Optional cancellation token.</param>
        Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId, CancellationToken cancellationToken);

        /// <summary>
        ///     Retrieves information about the languages that are used in translation engine resource.
        /// </summary>
        /// <param name="engineId">The engine id.</param>
        /// <param name="source">Source language in language-code format. Refer to supported language codes.</param>
        /// <param name="target">Target language in language-code format. Refer to supported language codes.</param>
        Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId, string source, string target);

        /// <summary>
        ///     Retrieves information about the languages that are used in translation engine resource.
        /// </summary>
        /// <param name="engineId">The engine id.</param>
        /// <param name="source">Source language in language-code format. Refer to supported language codes.</param>
        /// <param name="target">Target language in language-code format. Refer to supported language codes.</param>
        /// <param name="cancellationToken">Optional cancellation token.</param>
        Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId, string source, string target, CancellationToken cancellationToken);

        /// <summary>
        ///    Retrieves all existing TranslationEngine resources.
        ///   </summary>
        ///   <param name="sourceLanguage">Source language in language-code format. Refer to supported language codes.</param>
        ///   <param name="targetLanguage">Target language in language-code format. Refer to supported language codes.</param>
        ///   <param name="showGlossaries">Show glossaries available for the TranslationEngine object. true/false</param>
        /// <returns>The models.</returns>
        Task<TranslationEnginesResponseV3> TranslationEngines2Async(string sourceLanguage, IEnumerable<string> targetLanguage, bool showGlossaries);


        /// <summary>
        /// Same listing as the overload without a token; the token is passed on to the request.
        /// Each target language becomes its own targetLanguage query value.
        /// </summary>
        Task<TranslationEnginesResponseV3> TranslationEngines2Async(string sourceLanguage, IEnumerable<string> targetLanguage, bool showGlossaries, CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves all existing Glossary resources.
        /// </summary>
        /// <param name="sourceLanguage">Source language in language-code format. Refer to supported language codes</param>
        /// <param name="targetLanguages">(Optional) Target Languages in language-code format referring to which Glossary objects shall be available for selection. Refer to supported language codes.</param>
        /// <param name="ids">(Optional) List of Glossary identifiers which are requested.</param>
        Task<GlossariesResponseV3> GetGlossariesAsync(string sourceLanguage, IEnumerable<string> targetLanguages, IEnumerable<string> ids);

        /// <summary>
        /// Same glossary listing as the overload without a token, but cancellable. Target languages
        /// and ids each repeat their query key once per entry.
        /// </summary>
        Task<GlossariesResponseV3> GetGlossariesAsync(string sourceLanguage, IEnumerable<string> targetLanguages, IEnumerable<string> ids, CancellationToken cancellationToken);
    }
}
