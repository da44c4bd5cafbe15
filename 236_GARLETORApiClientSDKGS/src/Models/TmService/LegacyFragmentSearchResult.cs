/*
 * A search result carrying two Fragment values: the memory translation unit and the translation
 * proposal.
 */
using Garletor.Core.Bcm.BcmModel;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    public class LegacyFragmentSearchResult : RestSearchResultBase
    {
        public Fragment MemoryTranslationUnit { get; set; }

        public Fragment TranslationProposal { get; set; }
    }
}
