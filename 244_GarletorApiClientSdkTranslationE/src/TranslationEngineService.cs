/*
 * Calls the translation engine REST endpoints and turns each JSON response body into a model. Each
 * overload without a token forwards to its counterpart with CancellationToken.None. Each full
 * overload builds a relative URL and adds query parameters through UrlBuilder where it has any. It
 * then sends a GET through RestClient, reads the body as a string and hands that string to
 * JsonConvertHelper. The response is disposed once the body has been read and parsed.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.TranslationEngine.Models;

namespace Garletor.ApiClientSdk.TranslationEngine
{
    public class TranslationEngineService : ClientBase, ITranslationEngineService
    {
        /// <inheritdoc />
        public Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId)
            => GetTranslationEngineDetailsAsync(engineId, CancellationToken.None);

        /// <inheritdoc />
        public async Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId, CancellationToken cancellationToken)
        {
            // engineId goes into the path as given. A null id interpolates as an empty string,
            // which leaves the path ending in a slash.
            string url = $"/translation-engines/v1/translation-engines/{engineId}";

            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context. The using block disposes the response after its body has been read and
            // parsed.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                                                                  .ConfigureAwait(false))
            {
                // The whole body is read into a string before parsing, and the parsed model is
                // returned from inside the using block.
                return JsonConvertHelper.TryDeserializeObject<TranslationEngineResponse>(await response.Content.ReadAsStringAsync()
                                                                                                   .ConfigureAwait(false));
            }
        }

        /// <inheritdoc />
        public Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId, string source, string target)
            => GetTranslationEngineDetailsAsync(engineId, source, target, CancellationToken.None);

        /// <inheritdoc />
        public async Task<TranslationEngineResponse> GetTranslationEngineDetailsAsync(string engineId, string source, string target, CancellationToken cancellationToken)
        {
            // Same path as the overload without languages. Here source and target are also added
            // as query parameters.
            string url = $"/translation-engines/v1/translation-engines/{engineId}";

            // source and target go in unchanged; any handling of null or empty values is left to
            // UrlBuilder.
            var parameters = new Dictionary<string, object>{ 
                { "source", source },
                { "target", target },
            };

            // Replaces url with the path plus its query string before the request is sent.
            url = UrlBuilder.BuildWithParameters(url, parameters);
            

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                                                                  .ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<TranslationEngineResponse>(await response.Content.ReadAsStringAsync()
                                                                                                   .ConfigureAwait(false));
            }
        }

        /// <inheritdoc />
        public Task<TranslationEnginesResponseV3> TranslationEngines2Async(string sourceLanguage, IEnumerable<string> targetLanguage, bool showGlossaries)
            => TranslationEngines2Async(sourceLanguage, targetLanguage, showGlossaries, CancellationToken.None);

        /// <inheritdoc />
        public async Task<TranslationEnginesResponseV3> TranslationEngines2Async(string sourceLanguage, IEnumerable<string> targetLanguage, bool showGlossaries, CancellationToken cancellationToken)
        {
            // The v3 listing path takes no id, so the query below is all that narrows the engine
            // set.
            string url = "/translation-engines/v3/translation-engines";

            // targetLanguage is flattened into one string so that, written after
            // "targetLanguage=", it repeats the key once per language. For fr and de the value is
            // "fr&targetLanguage=de". An empty sequence gives an empty value, while a null
            // sequence makes string.Join throw ArgumentNullException before any request is sent.
            var parameters = new Dictionary<string, object>{ 
                { "sourceLanguage", sourceLanguage },
                { "targetLanguage", $"{string.Join( "&targetLanguage=", targetLanguage )}" },
                { "showGlossaries", showGlossaries },
            };

            // showGlossaries is stored as a boxed bool, so its text form in the query comes from
            // UrlBuilder.
            url = UrlBuilder.BuildWithParameters(url, parameters);
            

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                                                                  .ConfigureAwait(false))
            {
                // The body is parsed as the v3 list type, whose items are
                // TranslationEngineResponseV3 entries.
                return JsonConvertHelper.TryDeserializeObject<TranslationEnginesResponseV3>(await response.Content.ReadAsStringAsync()
                                                                                                   .ConfigureAwait(false));
            }
        }

        /// <inheritdoc />
        public Task<GlossariesResponseV3> GetGlossariesAsync(string sourceLanguage, IEnumerable<string> targetLanguages, IEnumerable<string> ids)
            => GetGlossariesAsync(sourceLanguage, targetLanguages, ids, CancellationToken.None);

        /// <inheritdoc />
        public async Task<GlossariesResponseV3> GetGlossariesAsync(string sourceLanguage, IEnumerable<string> targetLanguages, IEnumerable<string> ids, CancellationToken cancellationToken)
        {
            string url = "/translation-engines/v3/glossaries";

            // targetLanguages and ids use the same join as the engine listing; for example, ids a1
            // and b2 give the value "a1&ids=b2". Both sequences must be non-null even when treated
            // as optional, because string.Join throws on null; pass an empty sequence to send an
            // empty value.
            var parameters = new Dictionary<string, object>{ 
                { "sourceLanguage", sourceLanguage },
                { "targetLanguages", $"{string.Join( "&targetLanguages=", targetLanguages )}" },
                { "ids", $"{string.Join( "&ids=", ids )}" },
            };

            // Builds the final URL from the glossary path and the three parameters.
            url = UrlBuilder.BuildWithParameters(url, parameters);
            

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                                                                  .ConfigureAwait(false))
            {
                // The body is parsed as GlossariesResponseV3 while the response is still open; the
                // using block then disposes it.
                return JsonConvertHelper.TryDeserializeObject<GlossariesResponseV3>(await response.Content.ReadAsStringAsync()
                                                                                                   .ConfigureAwait(false));
            }
        }
    }
}
