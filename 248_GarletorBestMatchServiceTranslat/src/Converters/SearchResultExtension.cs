/*
 * Extension methods that attach a translation source to a SearchResult by passing its
 * MemoryTranslationUnit and a resource id to TranslationResourceIdUtil. One overload takes the id
 * from a legacy OriginSystem. The other takes it from a dotnet Translation's origin, adding a tuid
 * from metadata when one is present.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.TM.Common;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    public static class SearchResultExtension
    {
        /// <summary>
        /// set the translation source for legacy results
        /// </summary>
        public static void SetTranslationSource(this Garletor.LanguagePlatform.TranslationMemory.SearchResult searchResult, Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels.OriginSystem source)
        {
            TranslationResourceIdUtil.SetTranslationResourceId(searchResult.MemoryTranslationUnit, source.ResourceId);
        }   

        /// <summary>
        /// set the translation source and tuid for dotnet results
        /// </summary>
        public static void SetTranslationSource(this Garletor.LanguagePlatform.TranslationMemory.SearchResult searchResult, Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.Translation translation)
        {
            var resourceId = translation.Origin.ResourceId;
            string tuid = null;
            // The null-conditional chain yields null when the proposal, target content or metadata
            // is missing. The ?? false sends that case, like a missing "tuid" key, to the call
            // without a tuid.
            if (translation.TranslationProposal?.TargetContent?.Metadata?.TryGetValue("tuid", out tuid) ?? false)
                TranslationResourceIdUtil.SetTranslationResourceIdWithTuid(searchResult.MemoryTranslationUnit, resourceId, tuid);
            else
                TranslationResourceIdUtil.SetTranslationResourceId(searchResult.MemoryTranslationUnit, resourceId);
        }
    }
}
