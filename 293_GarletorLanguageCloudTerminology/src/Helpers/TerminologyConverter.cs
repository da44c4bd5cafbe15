/*
 * Maps between the terminology API client's models and this provider's own types. Responses are
 * converted by serializing the source object to JSON and deserializing it into the target type, so
 * values carry over only where JSON property names agree. Null or empty responses give empty
 * results instead of null. Lookup requests are built directly from the segment text, the languages
 * and the provider settings.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.ResponseModels.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.TranslationResourcesApi.TB;
using LookupSettings = Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.LookupSettings;
using TermMatch = Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology.TermMatch;

namespace Garletor.LanguageCloud.TerminologyProvider.Helpers;

public static class TerminologyConverter
{
    /// <summary>
    /// Only the DeserializeObject calls below are given these settings; the SerializeObject calls
    /// pass none.
    /// </summary>
    private static readonly JsonSerializerSettings DefaultJsonSerializerSettings = new()
    {
        // This ensures that null values are not serialized when serializing
        // This is useful when for instance part of the object graph is initialized before serializing
        DefaultValueHandling = DefaultValueHandling.Ignore,
        NullValueHandling = NullValueHandling.Ignore
    };

    public static List<LCTermbase> ConvertTermbasesResponseToLcTermbases(TermbasesResponse termbasesResponse)
    {
        if (termbasesResponse == null || termbasesResponse.Termbases == null)
            return new List<LCTermbase>();
        // Only the Termbases collection is round-tripped, giving one LCTermbase per item in the
        // source list.
        var tmp = JsonConvert.SerializeObject(termbasesResponse.Termbases);
        return JsonConvert.DeserializeObject<List<LCTermbase>>(tmp, DefaultJsonSerializerSettings);
    }

    public static List<TermMatch> ConvertTermsLookupResponseToTermMatchs(LookupTermsResponse response)
    {
        if (response == null || response.TermMatches == null)
            return  new List<TermMatch>();
        var tmp = JsonConvert.SerializeObject(response.TermMatches);
        return JsonConvert.DeserializeObject<List<TermMatch>>(tmp, DefaultJsonSerializerSettings);
    }

    /// <summary>
    /// The termbase id list is assigned as the same instance, not copied, and
    /// ShowWithoutTranslations is taken from ShowWithNoAvailableTranslation.
    /// </summary>
    public static LookupTermsRequest ConvertToLookupTermsRequest(string text, ILanguage source, ILanguage destination, IProviderSettings providerSettings, 
        Model.SearchType searchType, List<string> termbaseIds)
    {
        return new LookupTermsRequest()
        {
            SegmentText = text,
            SourceLanguageId = source.Locale.ToString(),
            TargetLanguageId = destination.Locale.ToString(),
            TermbaseIds = termbaseIds,
            SearchType = (Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums.SearchType)searchType,
            Settings = MapLookupSettings(providerSettings),
            ShowWithoutTranslations=providerSettings.ShowWithNoAvailableTranslation
        };
    }

    public static FindTermbasesResponse ConvertToFindTermbaseResponse(TermbasesDetailedResponse response)
    {
        // An empty Termbases list also short-circuits to a new, empty response instead of being
        // converted.
        if (response == null || response.Termbases == null || !response.Termbases.Any())
            return new FindTermbasesResponse();
        // Unlike the termbase list conversion above, the whole response object is serialized, so
        // its other top-level members carry over too where names match.
        var data=JsonConvert.SerializeObject(response);
        return JsonConvert.DeserializeObject<FindTermbasesResponse>(data, DefaultJsonSerializerSettings);
    }

    public static Integration.Terminology.ListTermsResponse ConvertToListTermsResponse(SearchTermsResponse response)
    {
        // A response with no terms gives an empty ListTermsResponse.
        if (response == null || response.Terms == null || !response.Terms.Any())
            return new Integration.Terminology.ListTermsResponse();
        var data=JsonConvert.SerializeObject(response);
        return JsonConvert.DeserializeObject<Integration.Terminology.ListTermsResponse>(data, DefaultJsonSerializerSettings);
    }

    /// <summary>
    /// The fuzzy Similarity value becomes MinimumShouldMatch, Slop and MinimumScore pass through
    /// unchanged, and so do the two-letter and overlap switches.
    /// </summary>
    private static LookupSettings MapLookupSettings(IProviderSettings providerSettings)
    {
        return new LookupSettings
        {
            MinimumShouldMatch = providerSettings.FuzzySettings.Similarity,
            Slop = providerSettings.FuzzySettings.Slop,
            MinimumScore = providerSettings.FuzzySettings.MinimumScore,
            RecognizeTwoLetterTerms = providerSettings.EnableRecognitionTwoLetterTerms,
            ShowOverlappingTerms = providerSettings.AllowOverlappingTerms,
        };
    }
}
