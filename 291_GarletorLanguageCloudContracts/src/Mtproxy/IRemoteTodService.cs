using System.Collections;
using Garletor.LanguageCloud.Contracts.Mtproxy.To;

namespace Garletor.LanguageCloud.Contracts.Mtproxy;
/// <summary>
/// Proxy for calls to the remote tod service.
/// </summary>
public interface IRemoteTodService
{
    /// <summary>
    /// Translates the specified request.
    /// </summary>
    /// <param name="request">The request.</param>
    /// <returns></returns>
    SingleTranslationResponse Translate(TranslationRequest request);

    /// <summary>
    /// Gets the machine translation details for the given resource identifiers.
    /// </summary>
    TranslationsDetailsResponse GetMTTranslation(IList resourceIDs);

    /// <summary>
    /// Runs a machine translation for the given request.
    /// </summary>
    MTTranslationResponse MtTranslate(MTTranslationRequest request);

    /// <summary>
    /// Translates an array of texts in a single call.
    /// </summary>
    ArrayTranslationResponse Translations(ArrayTranslationRequest request);
}
