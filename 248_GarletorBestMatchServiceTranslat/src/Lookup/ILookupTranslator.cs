using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Lookup
{
    /// <summary>
    /// Performs lookups for a set of units over a given service.
    /// </summary>
    public interface ILookupTranslator
    {
        /// <summary>
        /// Performs the lookup translation by sending the actual lookup request to Language Cloud
        /// </summary>
        /// <param name="settings">Search settings received by the "Translate" method</param>
        /// <param name="subsegmentSettings">Subsegment search settings received by the "Translate" method</param>
        /// <param name="condition">Subsegment condition received by the "Translate" method</param>
        /// <param name="translationUnits">Translation units received by the "Translate" method</param>
        /// <param name="mask">Mask received by the "Translate" method</param>
        /// <param name="languagePair">The language direction</param>
        /// <param name="profileId">The user identifier</param>
        /// <param name="translationBFFService">The translation proxy BFF service</param>
        /// <returns>Lookup search results</returns>
        SegmentAndSubsegmentSearchResults[] Translate(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits, bool[] mask, LanguagePair languagePair, string profileId, ITranslationBFFService translationBFFService);
    }
}
