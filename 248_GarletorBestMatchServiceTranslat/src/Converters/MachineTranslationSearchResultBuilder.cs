/*
 * Turns a machine-translation reply into a SearchResult for the translation memory layer. Build
 * returns null when there is no proposal text. Otherwise CreateTranslationUnit decodes the text,
 * converts it through the injected converter and stamps identity and timestamps. Build then wraps
 * that unit as both the result and the proposal.
 */
using System;
using System.Web;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Converters;

public class MachineTranslationSearchResultBuilder
{
    private readonly IBCMConverter _converter;

    public MachineTranslationSearchResultBuilder(IBCMConverter bcmConverter)
    {
        _converter = bcmConverter;
    }

    public SearchResult Build(TranslationModel response)
    {
        // A missing TranslationProposal, null text or empty text all yield null rather than an
        // empty result.
        if (string.IsNullOrEmpty(response.TranslationProposal?.Text))
        {
            return null;
        }
        TranslationUnit translationUnit = CreateTranslationUnit(response);
        // The scoring result is a fresh default instance, and the proposal is a duplicate of the
        // unit rather than the same object.
        SearchResult searchResult = new SearchResult(translationUnit)
        {
            ScoringResult = new ScoringResult(),
            TranslationProposal = translationUnit.Duplicate()
        };
        // After duplication, the proposal's DocumentSegmentPair is set to the very object held by
        // the original unit.
        searchResult.TranslationProposal.DocumentSegmentPair = translationUnit.DocumentSegmentPair;
        return searchResult;
    }

    private TranslationUnit CreateTranslationUnit(TranslationModel translationResponse)
    {
        string target = translationResponse.TranslationProposal.Text;
        // The reply text is HTML-decoded, so entities such as &amp; become plain characters before
        // conversion.
        string text = HttpUtility.HtmlDecode(target);
        TranslationUnit translationUnit = _converter.ConvertToLingua(text, false);
        // The resource id is derived from the unit's hash code with an empty GUID, so it is not
        // stable across runs.
        translationUnit.ResourceId = new PersistentObjectToken(translationUnit.GetHashCode(), Guid.Empty);
        // One timestamp is read once, so the creation and change dates are identical.
        DateTime utcNow = DateTime.UtcNow;
        translationUnit.SystemFields.CreationDate = utcNow;
        translationUnit.SystemFields.ChangeDate = utcNow;
        return translationUnit;
    }
}
